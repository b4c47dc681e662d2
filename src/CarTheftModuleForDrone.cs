/*
 * Runs the same one-time car theft trigger as the helicopter version, but when the chase starts it
 * brings a drone out of rest through a timed coroutine. The drone's rigidbody gets gravity and
 * physics, and its movement script and autopilot turn on. It then gets the new waypoint, its AI
 * controller restarts, and the DroneAIControl itself is enabled last.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Vehicles.Car;

public class CarTheftModuleForDrone : MonoBehaviour
{
	public CarAIControl TheifCar, PoliceCar;
	public Transform NewDroneWayPoint;
	public DroneAIControl HoverBoard;
	public GameObject CarOwner, Thief;
	public float CarOwnerAnimStartTime, ThiefAnimStartTime;
	public GameObject[] EnemiesToActivate, EnemiesToDeactivate;
	private bool is_first_time = true;

	public void Start()
	{

	}
	
	void Update()
	{
	}
	
	void OnTriggerEnter (Collider other)
	{
		if (is_first_time == false)
			return;
		if (other.gameObject.tag == "enemy") {
			is_first_time = false;
			Thief = other.gameObject;
			gameObject.GetComponent<Collider> ().enabled = false;
			EnemyScript.OnDriverKilled += TheifCar.slowdownCarandStop;
			if (CarOwner) {
				car_theft_drama ();
				// With a car owner, CarMove waits a fixed 5 seconds for the animations to play;
				// without one, the chase starts at once.
				Invoke ("CarMove", 5f);
			} else
				CarMove ();
			gameObject.GetComponent<Collider>().enabled = false;
		}
	}

	// The static event lets go of the car when the scene goes.
	void OnDestroy()
	{
		if (!is_first_time)
			EnemyScript.OnDriverKilled -= TheifCar.slowdownCarandStop;
	}
	
	void CarMove()
	{
		foreach (GameObject objs in EnemiesToDeactivate)
		{
			objs.SetActive (false);
		}
		Thief.SetActive (false);
		foreach (GameObject objs in EnemiesToActivate)
		{
			objs.SetActive (true);
		}
		TheifCar.isCarOn = true;
		if (PoliceCar) {
			PoliceCar.isCarOn = true;
			if (HoverBoard && NewDroneWayPoint) {
				StartCoroutine (Auto_Fly_Drone ());
			}
		}
	}

	IEnumerator Auto_Fly_Drone ()
	{
		// Each 0.1 second wait moves the next step to a later frame, so the whole sequence takes
		// about 0.6 seconds and HoverBoard is enabled only after the other parts are set up.
		yield return new WaitForSeconds (0.1f);
		HoverBoard.GetComponent<Rigidbody> ().useGravity = true;
		HoverBoard.GetComponent<Rigidbody> ().isKinematic = false;
		HoverBoard.GetComponent<DroneMovementScript> ().enabled = true;
		yield return new WaitForSeconds (0.1f);
		HoverBoard.GetComponent<DroneMovementScript> ().is_autoPilot = true;
		yield return new WaitForSeconds (0.1f);
		HoverBoard.SetTarget (NewDroneWayPoint);
		yield return new WaitForSeconds (0.1f);
		HoverBoard.GetComponent<MainMenuAIController> ().enabled = true;
		yield return new WaitForSeconds (0.1f);
		HoverBoard.GetComponent<MainMenuAIController> ().ResetTargets ();
		yield return new WaitForSeconds (0.1f);
		HoverBoard.enabled = true;
	}
	void car_theft_drama ()
	{
		Invoke ("thiefAction", ThiefAnimStartTime);
		Invoke ("carOwnerAction", CarOwnerAnimStartTime);
	}
	void thiefAction()
	{
		Thief.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.HITPUNCHKICK);
	}
	void carOwnerAction()
	{
		CarOwner.GetComponent<ModelAnimatorScript> ().playAnim (ANIMATIONSTATES.Infantry.HITREACTION);
	}
}

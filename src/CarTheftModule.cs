/*
 * Runs a one-time car theft scene when an object tagged "enemy" enters this trigger. It hooks the
 * thief car's slowdownCarandStop to the static EnemyScript.OnDriverKilled event and, if a car
 * owner is set, plays punch and reaction animations. It then hides the thief, swaps which enemies
 * are active, and starts the cars and the helicopter.
 */
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityStandardAssets.Vehicles.Aeroplane;

public class CarTheftModule : MonoBehaviour
{
	public CarAIControl TheifCar, PoliceCar;
	public Transform NewHeliWayPoint;
	public AeroplaneAiControl PoliceHelicopter;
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
		// is_first_time stays false after the first enemy enters, so later entries do nothing and
		// OnDestroy knows the handler was added.
		if (is_first_time == false)
			return;
		if (other.gameObject.tag == "enemy") {
			is_first_time = false;
			Thief = other.gameObject;
			gameObject.GetComponent<Collider> ().enabled = false;
			EnemyScript.OnDriverKilled += TheifCar.slowdownCarandStop;
			if (CarOwner) {
				car_theft_drama ();
				// Invoke finds methods by name, so renaming CarMove or the two animation methods
				// breaks these delayed calls.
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
			// The helicopter is retargeted only when a police car is also set.
			if (PoliceHelicopter && NewHeliWayPoint) {
				PoliceHelicopter.SetTarget(NewHeliWayPoint);
				PoliceHelicopter.GetComponent<MainMenuAIController>().ResetTargets ();
				PoliceHelicopter.StopHeli = false;
			}
		}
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

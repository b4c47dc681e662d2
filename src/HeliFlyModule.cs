/*
 * Starts a scripted vehicle takeover when the first collider tagged "enemy" enters this trigger.
 * That collider becomes the thief. If HeliOwner is set, the thief and owner animations are
 * scheduled at their own delays, and the takeover runs five seconds after entry. Otherwise the
 * takeover runs at once. The takeover hides the listed enemies and the thief, shows the other
 * listed enemies, and clears StopHeli on the thief's aircraft AI, and on the police one if it is
 * assigned.
 */
using UnityEngine;

public class HeliFlyModule : MonoBehaviour {
	public UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAiControl TheifCar;	public UnityStandardAssets.Vehicles.Aeroplane.AeroplaneAiControl PoliceCar;	public GameObject HeliOwner;	public GameObject Thief;	public float HeliOwnerAnimStartTime;	public float ThiefAnimStartTime;	public GameObject[] EnemiesToActivate;		public GameObject[] EnemiesToDeactivate;		// Use this for initialization
	bool is_first_time = true;
	public void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(is_first_time && other.gameObject.tag == "enemy")
		{
			
			is_first_time = false;
			Thief = other.gameObject;
			// Along with is_first_time, turning this collider off keeps later entries from
			// starting the sequence again.
			gameObject.GetComponent<Collider>().enabled = false;
			
			if(HeliOwner)
			{
				
				car_theft_drama();
				Invoke("CarMove", 5.0f);
			}
			else
			{
				CarMove();
			}
			
		}
	}
	
	void CarMove()
	{
		foreach(GameObject enemy in EnemiesToDeactivate)
		{
			enemy.SetActive(false);
		}
		Thief.SetActive(false);
		
		foreach(GameObject enemy in EnemiesToActivate)
		{
			enemy.SetActive(true);
		}
		
		TheifCar.StopHeli = false;
		if(PoliceCar)
		{
			PoliceCar.StopHeli = false;
		}
		
		
	}
		
	void car_theft_drama()
	{
		Invoke("thiefAction", ThiefAnimStartTime);
		// Both delays count from trigger entry, not from each other.
		Invoke("carOwnerAction", HeliOwnerAnimStartTime);

	}
	
	void thiefAction()
	{
		Thief.GetComponent<ModelAnimatorScript>().playAnim(ANIMATIONSTATES.Infantry.HITPUNCHKICK);
	}
	
	void carOwnerAction()
	{
		HeliOwner.GetComponent<ModelAnimatorScript>().playAnim(ANIMATIONSTATES.Infantry.HITREACTION);
	}
}

/*
 * When the first collider tagged "enemy" enters, turns this trigger off and schedules two timed
 * steps. The killer plays the kiss animation after KillerAnimStartTime, and the civilian takes
 * 1000 damage later.
 */
using UnityEngine;

public class KissModule : MonoBehaviour {
	public GameObject Civilian;	public GameObject Killer;	public float CivilianAnimStartTime;	public float KillerAnimStartTime;	// Use this for initialization
	
	bool is_first_time = true;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(is_first_time && other.gameObject.tag == "enemy")
		{
			
			
			is_first_time = false;
			gameObject.GetComponent<Collider>().enabled = false;			kiss_of_death_drama();
			
		}
	}
	
	void kiss_of_death_drama()
	{
		Invoke("thiefAction", KillerAnimStartTime);
		Invoke("civilianAction", CivilianAnimStartTime);

	}
	
	void thiefAction()
	{
		Killer.GetComponent<ModelAnimatorScript>().playAnim(ANIMATIONSTATES.Infantry.KISS);
	}
	
	void civilianAction()
	{
		// The damage lands CivilianAnimStartTime plus 4 s after entry. For example, a 2 s delay
		// gives 6 s.
		Invoke("civilian_death", 4.0f);
	}
	
	void civilian_death()
	{
		Civilian.GetComponent<EnemyScript>().setDamage(1000.0f, Civilian.transform.position, false);
	}
}

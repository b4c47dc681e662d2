/*
 * Each player shot, raised through HudScript.PlayerFire, schedules a check 3 seconds later. If the
 * boss is still alive, this object's Animator State is set to 18 and the civilian, whose Animator
 * starts in State 6, takes 5000 damage.
 */
using UnityEngine;

public class ForceKillCivilian : MonoBehaviour {

	public Animator animator;
	public EnemySoldierScript Civilian;
	public EnemySoldierScript boss;

	// Use this for initialization
	void Start () {
	
		animator = this.GetComponentInChildren<Animator>();
		Civilian.GetComponentInChildren<Animator>().SetInteger("State",6);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnEnable()
	{
		// Subscribing in OnEnable and unsubscribing in OnDisable keeps shots from reaching a
		// disabled instance.
		HudScript.PlayerFire += Shoot;
	}
	void OnDisable()
	{
		HudScript.PlayerFire -= Shoot;
	}

	void Shoot()
	{
		Invoke("KillAfterDelay",3);
	}
	void KillAfterDelay()
	{
		if(boss.IsAlive)
		{
		animator.SetInteger("State",18);
		Civilian.setDamage(5000,this.transform.position,false);
		}
	}
}

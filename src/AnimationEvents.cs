/*
 * Handlers for named events. The hit handlers set the State integer on the Animator of the
 * prisoner's enemy target, which is cached once in Start. Death applies 1000 damage to that
 * target's EnemyScript, and GoToIdle resets this object's own Animator.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {
	
	public PrisonerBehaviour prisonerScript;
	public bool is_Not_AnimateTarget; 
	private Animator TargetAnimator;
	private int randomizeFactor;
	
	void Start()
	{

		if(prisonerScript!=null && prisonerScript.enemyTarget!=null)
		{
			TargetAnimator = prisonerScript.enemyTarget.GetComponentInChildren<Animator>();

		}
	}
	
	void Update(){
		
	}
	
	void HitToFace()
	{

		if(!is_Not_AnimateTarget)
		{
			// Played on the prisoner's enemy target; TargetAnimator
			// stays null if there was no target at Start.
			TargetAnimator.SetInteger("State" , (int) ANIMATIONSTATES.Infantry.HITREACTION);

		}
	}

	void HitFromFront()
	{
		TargetAnimator.SetInteger("State" , (int) ANIMATIONSTATES.Infantry.HITREACTION);
	}
	
	void UpperCut()
	{
		TargetAnimator.SetInteger("State" , (int) ANIMATIONSTATES.Infantry.HITREACTION);
	}



	void BeingStrangled()
	{
	}
	
	void Death()
	{
		EnemyScript enemy_script = prisonerScript.enemyTarget.GetComponent<EnemyScript>();
		enemy_script.setDamage(1000,enemy_script.transform.position,false);
	}
	

	
	public void PlayFireSound()
	{
		// Random.Range with int arguments excludes the upper bound, so the value is 0, 1 or 2, and
		// the sound plays on about one call in three.
		randomizeFactor = Random.Range(0,3);
		if(randomizeFactor==1 && SoundManager.GetInstance())
			SoundManager.GetInstance().Play(SoundManager.Sound.FireSound);
	}
	
	void NewEvent() {}
	
	public void ChangeAnimDelay()
	{

	}
	
	void GoToIdle()
	{
		GetComponent<Animator>().SetInteger("State" , (int) ANIMATIONSTATES.Infantry.IDLE);
	}
	
	void GoToScared()
	{

	}

	public void playFireSounddd(){
	
	}
}

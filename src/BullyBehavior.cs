/*
 * Waits until Constants.BeginPressed, then repeats animator State 17 on this prisoner until
 * BullyTime seconds of play pass. If the enemy target has an Animator, it then plays State 14. Two
 * seconds later it kills the target, and after one more second it hands control back to
 * PrisonerBehaviour.
 */
using UnityEngine;
using System.Collections;

public class BullyBehavior : MonoBehaviour {
	public float BullyTime = 6.0f;
	Animator anim;
	float BullyTimeCounter;
	Animator TargetAnimator;
	PrisonerBehaviour prisonerScript;
	bool ExecutedOnce;
	// Use this for initialization
	IEnumerator Start () {
		
		anim = GetComponentInChildren<Animator>();
		prisonerScript = GetComponent<PrisonerBehaviour>();
		if(prisonerScript.enemyTarget != null){
			TargetAnimator = prisonerScript.enemyTarget.GetComponentInChildren<Animator>();
		}
		while(!Constants.BeginPressed)
		{
			yield return new WaitForSeconds (0.1f);
		}
		StartCoroutine ("StartBullyBehavior");
	}
	
	// Update is called once per frame
	void Update ()
	{	if (!Constants.BeginPressed)
			return;
		BullyTimeCounter += Time.deltaTime;
		// ExecutedOnce limits this branch to one run, though BullyTimeCounter keeps growing.
		if (BullyTimeCounter > BullyTime && !ExecutedOnce) {
			StopCoroutine ("StartBullyBehavior");
			ExecutedOnce = true;
			if(TargetAnimator)
			{
				anim.SetInteger ("State", 14);
				Invoke ("delayedDeath", 2.0f);
				Invoke ("DelayedBehavior", 3.0f);
			}
		}
	}

	void delayedDeath()
	{
		prisonerScript.enemyTarget.GetComponent<PrisonerBehaviour>().enabled = false;
		TargetAnimator.SetInteger("State", (int)ANIMATIONSTATES.Infantry.DEATH);
		
	}

	 void DelayedBehavior()
	{
		prisonerScript.enabled = true;
		this.enabled = false;
	}
	IEnumerator StartBullyBehavior ()
	{
		// The condition is rechecked only every 5 seconds, so Update stops this coroutine
		// directly.
		while (BullyTimeCounter <= BullyTime)
		{
			anim.SetInteger ("State", 17);
			yield return new WaitForSeconds (5.0f);
		}

	}
}

/*
 * Chooses infantry animations through an integer "State" parameter on an Animator, optionally
 * playing a default one at Start. Each frame, a model in death throw whose NavMeshAgent is off has
 * its Rigidbody switched between frozen and falling.
 */
using UnityEngine;

public class ModelAnimatorScript : MonoBehaviour
{
	public ANIMATIONSTATES.Infantry Default_Anim;
	public bool is_play_default_anim = false;
	[SerializeField]
	private Animator animator;
	
	
	void Start () {
		if(is_play_default_anim)
		{
			animator.SetInteger("State",(int)Default_Anim);
		}
	}
	
	void Update()
	{
		if(animator.GetInteger("State") == (int)ANIMATIONSTATES.Infantry.DEATH_THROW && !this.gameObject.GetComponent<UnityEngine.NavMeshAgent>().enabled) 
		{
			// While a kill shot is active the body stays kinematic; otherwise physics and gravity
			// take over.
			if(Constants.KillShotActive)
			{
				this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
			}
			else
			{
				this.gameObject.GetComponent<Rigidbody>().isKinematic = false;
				this.gameObject.GetComponent<Rigidbody>().useGravity = true;
			}
		}
	}
	
	public Animator getAnimator {get{ return animator;}}
	
	public void playAnim(ANIMATIONSTATES.Infantry anim)
	{
		if(animator != null)
			animator.SetInteger("State",(int)anim);
	}
	
	public void stopAnim()
	{
		if(animator != null)
			animator.speed = 0;
	}
}

/*
 * Plays named legacy Animation clips for the fire, stop and reload states. The stop clip plays on
 * Awake, and a stop clip name of "None" skips it.
 */
using UnityEngine;

public class SpecialGunAnimScript : MonoBehaviour {
	
	public Animation anim;
	
	public string fire_clip_name;
	public string stop_clip_name;
	public string reload_clip_name;
	
	AnimationClip clip;

	public enum GunState
	{
		Fire,
		Stop,
		Reload
	}
	
	private void Awake()
	{
		playAnim(GunState.Stop);
	}

	public void playAnim(GunState state)
	{
		switch(state)
		{
		case GunState.Fire:
			anim.Play(this.fire_clip_name); 
			break;
		case GunState.Stop:
			if (!this.stop_clip_name.Equals("None"))
			{
				anim.Play(this.stop_clip_name);
			}
			break;
		case GunState.Reload:
			anim.Play(this.reload_clip_name);
			break;
		}
	}
}

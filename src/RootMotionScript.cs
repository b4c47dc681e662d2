using UnityEngine;


// the most simple class to transform move with rootmotion
[RequireComponent(typeof(Animator))]
public class RootMotionScript : MonoBehaviour {
	void OnAnimatorMove()
	{
		Animator animator = GetComponent<Animator>();
		if (animator)
		{
			Vector3 newPosition = transform.position;
			// Moves along world Z at Runspeed units per second: a Runspeed of 2 at 0.02 s per
			// frame gives 0.04 units.
			newPosition.z += animator.GetFloat("Runspeed") *Time.deltaTime; //this allow the script to have control on the direction from the animation
			transform.position = newPosition;
		}
	}
}

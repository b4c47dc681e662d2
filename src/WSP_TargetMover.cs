using UnityEngine;

public class WSP_TargetMover : MonoBehaviour 
{

	// this script is attached to the targets on the target practice range to move them back and forth while the player practices shooting them.
	Transform myTransform;
	public float MoveSpeed = 2.0f; // how fast the target is to move
	public bool MovingForward = true;

//--------------------------------------------------------------------------------------------------------
	void Start () 
	{
		myTransform = gameObject.transform; // get the transform so that we don't need to WASTE precious resources to constantly call it
	}
	/// <summary>
	/// Each frame moves MoveSpeed * deltaTime. At 2 units per second, one sweep from -10 to 10
	/// takes about 10 seconds, whatever the frame rate.
	/// </summary>
	void Update () 
	{
		if (MovingForward)
		{
			// we are moving forward currently
			Vector3 currentPosition = myTransform.position;
			// Reversal triggers only after z passes ±10, so the target overshoots by up to one
			// frame's step. The turning frame itself does not move.
			if (currentPosition.z < 10.0f)
			{
				// we haven't reached the end of our forward motion, so we continue to move forward
				myTransform.Translate (Vector3.forward * (MoveSpeed * Time.deltaTime)); // move the target forward
			}
			else
			{
				// we have reached the end of our forward motion, so we must turn around and move backward now
				MovingForward = false;
			}
		}
		else
		{
			// we are moving backwards currently
			if (myTransform.position.z > -10.0f)
			{
				// we haven't reached the end of our backward motion, so we continue to move backward
				myTransform.Translate (-Vector3.forward * (MoveSpeed * Time.deltaTime)); // move the target backward
			}
			else
			{
				// we have reached the end of our backward motion, so we must turn around and move forward now
				MovingForward = true;
			}
		}
	}
}

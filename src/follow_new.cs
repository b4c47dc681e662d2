/*
 * Follow camera that trails behind the target at a set distance, easing its yaw and height toward
 * the target's each LateUpdate, then looking at it.
 */
using UnityEngine;

public class follow_new : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 3.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public int local_var_test;
	public static UnityEngine.Vector3 old_rot;

	// Use this for initialization
	void Start () {
		local_var_test = 0;
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
		if (!target)
		return;
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
				
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight= transform.position.y;
		
		// Damping times frame time is the fraction closed per frame, e.g. 3 × 0.02 s = 6%;
		// LerpAngle wraps across 360°.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
		Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
		Vector3 pos;
		
		pos = target.position;
		pos -= currentRotation * Vector3.forward * distance;
		Vector3 setpos = pos;
		setpos.y=currentHeight;
		// Lerp clamps t at 1, so once Time.time passes 1 s the camera jumps straight to setpos
		// every frame.
		transform.position = Vector3.Lerp(transform.position, setpos, Time.time);

	
		
		transform.LookAt (target);
	}
}

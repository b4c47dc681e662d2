/*
 * Spins a wheel by how far its transform moved since the last frame.
 */
using UnityEngine;

public class CarWheel : MonoBehaviour
{
	public float radius = 1f;
	Vector3 LastPosition ;
	public Vector3 WheelForwardVector;
	public Vector3 WheelRotationVector = new Vector3 (0, 0, -1);
	private float distTravelled, Speed;
	public bool LocalSpace;
	Space ReferenceFrame = Space.World;
	
	void Start()
	{
		LastPosition = transform.position + new Vector3(0,0,0);
		if (LocalSpace)
			ReferenceFrame = Space.Self;
	}

	void Update ()
	{
		Speed = Vector3.Distance (transform.position, LastPosition);
		// Arc length over radius gives radians: moving 0.5 with radius 1 turns about 28.6 degrees.
		// The sqrMagnitude factor is 1 when the wheel moved and 0 when it stood still.
		transform.Rotate (WheelRotationVector * Speed / radius * Mathf.Rad2Deg * (transform.position - LastPosition).normalized.sqrMagnitude,ReferenceFrame);
		LastPosition =  transform.position + new Vector3(0,0,0);
	}
}

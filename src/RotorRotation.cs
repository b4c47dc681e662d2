using UnityEngine;

public class RotorRotation : MonoBehaviour {

	public float RotorRotationSpeed = 1000.0f;
	public Vector3 axis = Vector3.back;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Speed is in degrees per second around axis in local space; 1000 is almost three turns
		// per second.
		transform.Rotate (axis, RotorRotationSpeed * Time.deltaTime); 
	}
}

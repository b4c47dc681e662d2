/*
 * Keeps this object at a fixed height over the followed object's x/z position plus offsets, and
 * eases its yaw toward the target that the followed car's AI control reports, using
 * lookAtObjectTemp as a helper transform to compute the aim.
 */
using UnityEngine;

public class CopyObjectPosition : MonoBehaviour {

	public GameObject objectToFollow;
	public float yPos;
	public float AddXValue;
	public float AddZValue;
	public Transform lookAtObjectTemp;
	bool startrotating =false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = new Vector3 (objectToFollow.transform.position.x+AddXValue,yPos,objectToFollow.transform.position.z+AddZValue);
		lookAtObjectTemp.LookAt (objectToFollow.GetComponent<UnityStandardAssets.Vehicles.Car.CarAIControl> ().getTarget ());
		// Lerp with t = deltaTime*2 covers only part of the gap each frame (about 3% at 60 fps),
		// so the turn is gradual.
		transform.rotation = Quaternion.Lerp(transform.rotation,lookAtObjectTemp.rotation,Time.deltaTime*2);
		// Keeping only the y Euler angle drops any pitch or roll taken from the look-at.
		transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y , 0);
		if (Vector3.Distance (transform.rotation.eulerAngles, lookAtObjectTemp.rotation.eulerAngles) < 3) {
			startrotating =false;
		}

	}

	public void rotateTowardsTarget()
	{
		startrotating = true;
	}
}

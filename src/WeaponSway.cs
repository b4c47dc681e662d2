/*
 * Each frame eases the local rotation toward the drag axis from GameManager.Instance added to the
 * default x and y angles, keeping z at its default.
 */
using UnityEngine;

public class WeaponSway : MonoBehaviour {
	public Vector3 defaultRotations;

	private Quaternion targetRotation;
	private Vector2 rotationAxis;
	public float speed = 3.0f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
		rotationAxis = GameManager.Instance.GetDragAxis();
		targetRotation = Quaternion.Euler (rotationAxis.x + defaultRotations.x, rotationAxis.y + defaultRotations.y, defaultRotations.z);
		// Slerp with speed*deltaTime closes about 5% of the gap per frame at 60 fps.
		transform.localRotation = Quaternion.Slerp (transform.localRotation, targetRotation, speed * Time.deltaTime);
	
	}
}

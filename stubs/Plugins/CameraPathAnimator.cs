// Replacement for the Camera Path Animator plugin: while enabled, it moves its object along its path of points
// at its speed, and stops at the last one.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour {
	public Transform[] points = new Transform[0];
	public float speed = 10f;
	int next;

	void Update() {
		if (next >= points.Length) return;
		transform.position = Vector3.MoveTowards(transform.position, points[next].position, speed * Time.deltaTime);
		if (transform.position == points[next].position) next++;
	}
}

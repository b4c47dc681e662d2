// Replacement for the CameraShake effect: once enabled, it shakes its camera's local position for a while, then
// puts the camera back and disables itself.
using UnityEngine;

public class CameraShake : MonoBehaviour {
	public float shakeAmount = 0.1f;
	public float duration = 0.5f;
	Vector3 rest;
	float left;

	void OnEnable() { rest = transform.localPosition; left = duration; }

	void Update() {
		left -= Time.deltaTime;
		if (left <= 0f) { enabled = false; return; }
		transform.localPosition = rest + Random.insideUnitSphere * shakeAmount;
	}

	void OnDisable() { transform.localPosition = rest; }
}

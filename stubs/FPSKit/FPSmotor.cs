// Replacement for the FPS kit's motor: turns the player's view by the drag times the sensitivity, and moves the camera
// (the gun's kick, the scope's sway) and shows or hides the gun in hand.
using UnityEngine;

public class FPSmotor : MonoBehaviour {

	public float sensitivityXMult = 1;
	public float sensitivityYMult = 1;
	// The scope's sway while zooming.
	public bool Noise;
	Vector3 force;
	float stunnedUntil;

	// Turns the player's view (FPSmain) from where it looks now, the pitch held within 60 degrees up or down.
	public void Aim (Vector2 delta)
	{
		if (Time.time < stunnedUntil)
			return;
		Transform view = GetComponent<FPSController> ().FPSmain.transform;
		Vector3 angles = view.localEulerAngles;
		float pitch = Mathf.Clamp (Mathf.DeltaAngle (0, angles.x) - delta.y * sensitivityYMult, -60, 60);
		view.localEulerAngles = new Vector3 (pitch, angles.y + delta.x * sensitivityXMult, 0);
	}

	// A kick of the camera, that eases back.
	public void CameraForceRotation (Vector3 rotation)
	{
		force += rotation;
	}

	// Drags do not turn the view for this long.
	public void Stun (float seconds)
	{
		stunnedUntil = Time.time + seconds;
	}

	public void HideGun (bool show)
	{
		foreach (Renderer r in GetComponent<GunHanddle> ().CurrentGun.GetComponentsInChildren<Renderer> ())
			r.enabled = show;
	}

	void Update ()
	{
		force = Vector3.Lerp (force, Vector3.zero, Time.deltaTime * 5);
		Vector3 sway = Noise ? new Vector3 (Mathf.Sin (Time.time * 2), Mathf.Sin (Time.time), 0) * 0.1f : Vector3.zero;
		GetComponent<FPSController> ().FPSCamera.transform.localEulerAngles = force + sway;
	}
}

// Replacement for the FPS kit's input controller: the player's drags, fire and zoom buttons, passed to the motor and the gun in hand.
using UnityEngine;

public class FPSInputController : MonoBehaviour {

	public void OnDrag (DragGesture gesture)
	{
		GetComponent<FPSmotor> ().Aim (gesture.DeltaMove);
	}

	public void Shoot ()
	{
		GetComponent<GunHanddle> ().CurrentGun.Shoot ();
	}

	public void Zoom ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		gun.Zooming = !gun.Zooming;
	}

	// Up steps to a narrower field of view in the gun's zoom list, down to a wider one.
	public void onZoomUp ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		gun.IndexZoom = Mathf.Min (gun.IndexZoom + 1, gun.ZoomFOVLists.Length - 1);
	}

	public void onZoomDown ()
	{
		Gun gun = GetComponent<GunHanddle> ().CurrentGun;
		gun.IndexZoom = Mathf.Max (gun.IndexZoom - 1, 0);
	}
}

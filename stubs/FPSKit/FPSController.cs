// Replacement for the FPS kit's player controller: the player's view, FPSmain turning and FPSCamera (its child) looking.
using UnityEngine;

public class FPSController : MonoBehaviour {

	public Camera FPSCamera;
	public GameObject FPSmain;

	public void HideGun (bool show)
	{
		GetComponent<FPSmotor> ().HideGun (show);
	}
}

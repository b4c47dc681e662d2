using UnityEngine;

/// <summary>
/// The scope's zoom slider: while MouseLook.isZoomSlider is set, a drag moves it between lowZRot and topZRot
/// (MouseLook.OnDrag), and where it stands sets MouseLook's zoom level.
/// </summary>
public class ScopeZoomScript : MonoBehaviour
{
	public float rotTol = 1f;
	public float lowZRot;
	public float topZRot;

	/// <summary>
	/// Straight from the slider's height: at topZRot zoom level 0 (the narrowest view), at lowZRot 1 (the widest).
	/// </summary>
	public void UpdateZoomLevelStraight()
	{
		FindObjectOfType<MouseLook>().zoomLevel = Mathf.InverseLerp(topZRot, lowZRot, transform.localPosition.y);
	}

	/// <summary>
	/// The finger leaves the slider: drags turn the view again.
	/// </summary>
	public void ButtonUp()
	{
		MouseLook mouseLook = FindObjectOfType<MouseLook>();
		if (mouseLook)
			mouseLook.isZoomSlider = false;
	}
}

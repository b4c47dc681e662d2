/*
 * Widens the camera's field of view after Begin is pressed and a delay has passed, keeping
 * MouseLook's default in step.
 */
using UnityEngine;
using System.Collections;

public class ChangeCameraFieldOfView : MonoBehaviour
{
	public float ActualFieldOfView = 70f;
	public float D_Time = 0.1f;
	public float startingDelay = 1;
	private Camera _camera;
	MouseLook _mouseLook;
		
	void Start ()
	{
		_camera = GetComponent<Camera>();
		_mouseLook = GetComponent<MouseLook>();
		StartCoroutine (ChangeFieldOfView (startingDelay));
	}

	void Update ()
	{
		
	}
	
	IEnumerator ChangeFieldOfView(float startingDelay)
	{
		while (Constants.BeginPressed == false) {
			yield return new WaitForSeconds(1);
		}
		yield return new WaitForSeconds(startingDelay);
		while(_camera.fieldOfView < ActualFieldOfView)
		{
			// Going from 60 to 70 with D_Time 0.1 takes about 100 frames; a camera already at or
			// above the target is left alone.
			_camera.fieldOfView += D_Time;
			_mouseLook.defaultFOV = _camera.fieldOfView;
			yield return new WaitForEndOfFrame();
		}
		yield return new WaitForSeconds(0.1f);
		yield break;
	}
}

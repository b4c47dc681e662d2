using UnityEngine;

/// <summary>
/// Keeps this object facing the main camera, which is looked up once in Start.
/// </summary>
public class CameraLook : MonoBehaviour {

	// Use this for initialization
	Camera cam;
	void Start () {
		cam = Camera.main;
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt (cam.transform);
	}
}

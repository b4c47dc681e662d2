/*
 * Keeps this object facing the main camera each frame, turning only about its vertical axis.
 */
using UnityEngine;



public class BillboardLaub : MonoBehaviour {
	
	private Transform mainCamTransform;
	private Transform cachedTransform;
	
	void Start () {
		mainCamTransform = Camera.main.transform;
		cachedTransform = transform;
	}
	
	void Update () {
		Vector3 cameraPosition = mainCamTransform.position - cachedTransform.position;
		// Keeping only the height gap makes the look target level with this object, so it never
		// tilts.
		cameraPosition.x = cameraPosition.z = 0.0f;
		cachedTransform.LookAt(mainCamTransform.position - cameraPosition);
	}
}

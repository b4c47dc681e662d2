using UnityEngine;

/// <summary>
/// Holds the MouseLook controller reference set from the Inspector.
/// </summary>
public class FireEnable : MonoBehaviour {
	public MouseLook Controller;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void EnableFire(){
	}
}

using UnityEngine;

/// <summary>
/// stayTime is set in the inspector; nothing in this class reads it.
/// </summary>
public class HeliTarget : MonoBehaviour {
	
	public float stayTime;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

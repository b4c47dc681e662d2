using UnityEngine;

/// <summary>
/// Marks a cover spot: animType sets the pose and stayTime the seconds spent there.
/// </summary>
public class HidePoint : MonoBehaviour {
	
	
	public enum Type{
		IDLE,
		DUCK,
		CROUCHAIM,
		STANDAIM,
		CROUCH,
	}
	public Type animType;
	public float stayTime=3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

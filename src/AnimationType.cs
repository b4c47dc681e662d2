using UnityEngine;

public class AnimationType : MonoBehaviour {
	/// <summary>
	/// Values count up from 0 in order, so reordering them changes saved inspector choices.
	/// </summary>
	public enum Type
	{
		IDLE=0,
		DRINK,
		PHONE,
		WALK,
		SIT,
		TALK,
		LOOKAROUND,
		
	};

	public enum transition
	{
		IDLE=0,
		WALK,
		RUN,
	};

	public Type animType;
	public transition tranType;
	public float stayTime=3.0f;
	
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

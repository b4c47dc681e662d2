using UnityEngine;

/// <summary>
/// Bobs the object up and down around its starting position.
/// </summary>
public class Floater : MonoBehaviour {

	public float degreesPerSecond = 15.0f;
	public float amplitude = 0.5f;
	public float frequency = 1f;   

	Vector3 posOffset = new Vector3 ();
	Vector3 tempPos = new Vector3 ();
	
	// Use this for initialization
	void Start () {
		posOffset = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		tempPos = posOffset;
		// Time.fixedTime gives a period of 2 / frequency seconds; with 1 that is one rise and fall
		// every 2 seconds, 0.5 units each way.
		tempPos.y += Mathf.Sin (Time.fixedTime * Mathf.PI * frequency) * amplitude;
		
		transform.position = tempPos;
	}

}

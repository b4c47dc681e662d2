using UnityEngine;

public class CollisionAudio : MonoBehaviour {

	public AudioSource CarCollision;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		// Plays only for hits from "TrafficCar" objects, and only when CarCollision is assigned.
		if (other.collider.gameObject.tag == "TrafficCar") {
			if (CarCollision != null)
				CarCollision.Play ();
		}
	}
}

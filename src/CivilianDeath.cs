using UnityEngine;

public class CivilianDeath : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision other)
	{
		// Only hits from objects tagged "Bomb" set the Animator State to 2.
		if (other.collider.gameObject.tag == "Bomb") {
			gameObject.GetComponent<Animator>().SetInteger("State",2);
		}
	}
}

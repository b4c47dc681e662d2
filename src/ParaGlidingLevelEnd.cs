/*
 * When an enemy-tagged object enters this trigger, it spawns the explosion half a unit above that
 * object and disables its own collider half a second later.
 */
using UnityEngine;

public class ParaGlidingLevelEnd : MonoBehaviour {

	public GameObject Explosion;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider collision) {
		if (collision.gameObject.tag.Equals ("enemy")) {
			// Because of the delay, other enemies that enter within that half second also get an
			// explosion.
			Invoke ("doneColllision",0.5f);
			Instantiate (this.Explosion,new Vector3(collision.transform.position.x,collision.transform.position.y+0.5f,collision.transform.position.z),Quaternion.identity);

		}
	}

	void doneColllision(){
		GetComponent<Collider> ().enabled = false;
	}
}

using UnityEngine;

public class EnforceEnemyBehavior : MonoBehaviour {

public GameObject EnemyToActivate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other)
	{
	    // Only colliders tagged "Vehicle" activate the enemy, and every such entry calls
	    // activateObject again.
	    if(other.gameObject.tag.Equals("Vehicle") ){
		    EnemyToActivate.GetComponent<ActivationScript>().activateObject();	
		}
	}
}

using UnityEngine;

public class destroyAfter : MonoBehaviour {
	public float secondsToDestroy;
	// Use this for initialization
	void Start () {
		// The countdown starts when Start runs, so later changes to secondsToDestroy have no
		// effect.
		Destroy(gameObject, secondsToDestroy);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

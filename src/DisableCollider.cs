using UnityEngine;

public class DisableCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The capsule collider stays active only until the gameplay tutorial has been completed.
		if(Sniper3DTutorialPreferenceManager.GetHasBeenThroughGamePlayTutorial()){
			GetComponent<CapsuleCollider>().enabled = false;
	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

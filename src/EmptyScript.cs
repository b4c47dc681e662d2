using UnityEngine;
using System.Collections;

public class EmptyScript : MonoBehaviour {
	public GameObject objectToEnable;
	// Use this for initialization
	void Start (){

	}

	/// <summary>
	/// Runs as a coroutine: every trigger entry enables objectToEnable three seconds later.
	/// </summary>
	IEnumerator OnTriggerEnter(){
		yield return new WaitForSeconds(3);
		objectToEnable.SetActive (true);
	}

	// Update is called once per frame
	void Update () {

	}
}

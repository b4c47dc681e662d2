/*
 * Loads the environment scene additively on start, then aligns the object named Environment to
 * this object's position, scale and rotation.
 */
using UnityEngine;
using System.Collections;

public class GamePlayEnvirontmentLoader : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Application.LoadLevelAdditive("Dragon_simulator_New_Day");
		StartCoroutine(setEnvirontment());
	}

	IEnumerator setEnvirontment() {
 		// Waits so the additively loaded objects exist before Find runs.
 		yield return new WaitForFixedUpdate();
 		Transform trans = GameObject.Find ("Environment").transform;
 		trans.transform.position = gameObject.transform.position;
		trans.transform.localScale = gameObject.transform.localScale;
		trans.transform.rotation = gameObject.transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Smoothly turns this object toward the object tagged ModeSwitch, which is looked up once at
 * Start.
 */
using UnityEngine;
using System.Collections;

public class PointingToEnemy : MonoBehaviour {

    GameObject TargetObject;
    public float speed = 1f;


	// Use this for initialization
	void Start () {
        TargetObject = GameObject.FindGameObjectWithTag("ModeSwitch");	
	}


  

    IEnumerator UpdateArrowColor()
    {
        while (gameObject.activeSelf)
        {
            gameObject.GetComponentInChildren<Renderer>().material.color = Color.red;
            yield return new WaitForSeconds(1f);
        }
    }
	// Update is called once per frame
	void Update () {
        Quaternion rotation = Quaternion.LookRotation(TargetObject.transform.position - transform.position);
        // Slerp by speed times frame time eases toward the target each frame, so a larger speed
        // turns faster without snapping.
        transform.rotation = Quaternion.Slerp(transform.rotation, rotation, speed * Time.deltaTime);
    }
}

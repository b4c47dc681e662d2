/*
 * Activates the Boss object SpawnAfterTime seconds after Constants.BeginPressed turns true, and on
 * each PlayerFire event marks that boss as panicking.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnableBoss : MonoBehaviour {

    public GameObject  Boss;
	public float SpawnAfterTime = 8;
    // Use this for initialization
    IEnumerator Start()
    {
		while ( !(Constants.BeginPressed))
		{
			yield return new WaitForSeconds(.1f);
		}
		StartCoroutine ("SpawnBoss");
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator SpawnBoss()
    {
        yield return new WaitForSeconds(SpawnAfterTime);
        
		Boss.SetActive (true);
    }

    void OnEnable()
    {
        HudScript.PlayerFire += PanicBoss;
    }

    void OnDisable()
    {
        HudScript.PlayerFire -= PanicBoss;
    } 

    void PanicBoss()
    {
        // Only the panic field is set; counter and DestSet stay as they are, so the change shows
        // once the current stay ends.
        Boss.GetComponent<BossBehaviour>().panic = true;
    }
}

/*
 * Waits until the begin flag is set, then tells the attached EnemyScript to die after
 * DieAfterSeconds.
 */
using UnityEngine;
using System.Collections;

public class Sniper3DAutoDieScript : MonoBehaviour
{
    public int DieAfterSeconds;
    IEnumerator Start ()
    {
        while(!Constants.BeginPressed)
            yield return null;

        GetComponent<EnemyScript>().DieAfter(DieAfterSeconds);
	}
	void Update ()
    {
	
	}
}

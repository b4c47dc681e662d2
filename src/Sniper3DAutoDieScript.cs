using UnityEngine;
using System.Collections;

public class Sniper3DAutoDieScript : MonoBehaviour
{
    public int DieAfterSeconds;
    IEnumerator Start ()
    {
        while(!Constants.BeginPressed)
            yield return null;

        EnemyScript script= GetComponent<EnemyScript>();
        // The countdown starts at the begin press, so time before it does not count.
        script.DieAfter(DieAfterSeconds);
	}
	void Update ()
    {
	
	}
}

/*
 * After the begin flag and delay seconds, sets a living enemy's NavMeshAgent speed and, if target
 * is set, sends it once to the target's current position.
 */
using System.Collections;
using UnityEngine;

public class Sniper3DSetTargetAfterDelay : MonoBehaviour {
    public float delay = 1.0f;
    public float speed = 3.5f;
    public Transform target = null;
    
    IEnumerator Start ()
	{
        while(!Constants.BeginPressed)
            yield return null;
        yield return new WaitForSeconds(delay);

        if (GetComponent<EnemyScript>().IsAlive)
        {
            NavMeshAgent agent = GetComponent<NavMeshAgent>();
            agent.speed = speed;

            if (target)
            {
                agent.SetDestination(target.position);
            }
        }

	}
}

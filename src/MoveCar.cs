/*
 * Drives a NavMeshAgent through Path's MovePoint components in hierarchy order. It starts by
 * itself once BeginPressed is set if is_auto_move is on, or when moveCar is called.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

public class MoveCar : MonoBehaviour
{

	public Transform Path;
	public bool loop_path;
	public bool is_auto_move;
	private bool is_auto_move_triggered;

	private MovePoint[] _Path;
	private NavMeshAgent agent;

	void Start()
	{
		agent = GetComponent<NavMeshAgent>();
		_Path = Path.GetComponentsInChildren<MovePoint>();
	}

	void Update()
	{
		if (!is_auto_move_triggered && Constants.BeginPressed && is_auto_move)
		{
			moveCar();
			is_auto_move_triggered = true;
		}
	}

	public void moveCar()
	{
		StartCoroutine("CarMoveRoutine");
	}

	IEnumerator CarMoveRoutine()
	{

		float NextTargetPosRadius = 5f;
		int TargetPointIndex = 0;

		// Every 0.5 s the destination is renewed, and a point counts as reached within 5 units.
		// With loop_path the index wraps, so only StopAllCars ends the loop, and then the agent is
		// disabled.
		while (TargetPointIndex < _Path.Length && !EnemyScript.StopAllCars)
		{
			if (agent.isActiveAndEnabled)
			{
				agent.SetDestination(_Path[TargetPointIndex].transform.position);
			}
			yield return new WaitForSeconds(0.5f);
			if (Vector3.Distance(transform.position, _Path[TargetPointIndex].transform.position) < NextTargetPosRadius)
			{
				TargetPointIndex++;
				if (loop_path)
				{
					if (TargetPointIndex == _Path.Length)
					{
						TargetPointIndex = 0;
					}
				}
			}

		}
		agent.enabled = false;
	}


}

using UnityEngine;

/// <summary>
/// Leads an AI vehicle (its AI control on the same object takes SetTarget) round a loop of
/// waypoints, as in the menu's fly-bys: on reaching one it is sent to the next.
/// </summary>
public class MainMenuAIController : MonoBehaviour
{
	public Transform[] Targets = new Transform[0];
	public float reachDistance = 5f;
	int next;

	/// <summary>
	/// Drops the loop, so the vehicle keeps the target a mission has just given it.
	/// </summary>
	public void ResetTargets()
	{
		Targets = new Transform[0];
		next = 0;
	}

	void Update()
	{
		if (Targets.Length == 0 || Vector3.Distance(transform.position, Targets[next].position) > reachDistance)
			return;
		next = (next + 1) % Targets.Length;
		SendMessage("SetTarget", Targets[next]);
	}
}

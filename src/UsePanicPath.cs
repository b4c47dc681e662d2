using UnityEngine;

/// <summary>
/// When its PrisonerBehaviour panics, the enemy runs along PanicPath, point after point.
/// </summary>
public class UsePanicPath : MonoBehaviour
{
	public Transform[] PanicPath;
	public float reachDistance = 1f;
	int next = -1;

	public void startPanicPathBehaviour()
	{
		next = 0;
		GetComponent<NavMeshAgent>().SetDestination(PanicPath[0].position);
	}

	void Update()
	{
		if (next < 0 || Vector3.Distance(transform.position, PanicPath[next].position) > reachDistance)
			return;
		next++;
		if (next == PanicPath.Length)
			next = -1;
		else
			GetComponent<NavMeshAgent>().SetDestination(PanicPath[next].position);
	}
}

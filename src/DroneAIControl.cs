using UnityEngine;

/// <summary>
/// While on, steers the drone's autopilot (DroneMovementScript) to the target and stops it there.
/// </summary>
public class DroneAIControl : MonoBehaviour
{
	public Transform target;
	public float arriveDistance = 1f;

	public void SetTarget(Transform newTarget)
	{
		target = newTarget;
	}

	void Update()
	{
		DroneMovementScript drone = GetComponent<DroneMovementScript>();
		if (target == null || !drone.is_autoPilot)
			return;
		Vector3 toTarget = target.position - transform.position;
		drone.direction = toTarget.magnitude > arriveDistance ? toTarget.normalized : Vector3.zero;
		if (drone.direction != Vector3.zero)
			transform.rotation = Quaternion.LookRotation(drone.direction);
	}
}

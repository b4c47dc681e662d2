using UnityEngine;

/// <summary>
/// Flies the player's drone: while in hover mode it moves along direction at speed. On autopilot
/// DroneAIControl sets the direction; SwitchMode ends hover mode for shooting.
/// </summary>
public class DroneMovementScript : MonoBehaviour
{
	public bool HoverMode = true;
	public bool is_autoPilot;
	public float speed = 10f;
	[HideInInspector]
	public Vector3 direction;

	void Update()
	{
		if (HoverMode)
			transform.position += direction * speed * Time.deltaTime;
	}
}

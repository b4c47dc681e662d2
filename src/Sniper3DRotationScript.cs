using UnityEngine;

/// <summary>
/// Spins the object about its own axis at Speed degrees a second (a helicopter's rotor).
/// </summary>
public class Sniper3DRotationScript : MonoBehaviour
{
	public float Speed = 720f;
	public Vector3 Axis = Vector3.up;

	void Update()
	{
		transform.Rotate(Axis, Speed * Time.deltaTime);
	}
}

using UnityEngine;

/// <summary>
/// Pulses the object's scale to draw the eye; disabling it puts the scale back.
/// </summary>
public class ScaleAnimation : MonoBehaviour
{
	public float amount = 0.1f;
	public float speed = 4f;
	Vector3 baseScale;

	void OnEnable()
	{
		baseScale = transform.localScale;
	}

	void Update()
	{
		transform.localScale = baseScale * (1f + amount * Mathf.Sin(Time.time * speed));
	}

	void OnDisable()
	{
		transform.localScale = baseScale;
	}
}

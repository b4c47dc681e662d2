/*
 * Swings a shadow object around its starting local position so its offset follows the yaw
 * difference between the car and a scene object tagged AbsoluteShadowDirection.
 */
using UnityEngine;

public class CarShadow : MonoBehaviour
{
	public float _shadowLenght = 5;
	Transform FollowShadowRotation;
	Vector3 initialPosition;
	bool is_initialized = false;
	float xx, zz;
	
	void Start()
	{
		FollowShadowRotation = GameObject.FindGameObjectWithTag ("AbsoluteShadowDirection").transform;
		initialPosition = Vector3.zero + transform.localPosition;
		is_initialized = true;

	}

	void Update()
	{
		if (is_initialized) {
			// At a yaw difference of 0 degrees the x and z offset is (0, +length); at 90 degrees
			// it is (-length, 0).
			xx = initialPosition.x - _shadowLenght * Mathf.Sin ((transform.eulerAngles.y - FollowShadowRotation.transform.eulerAngles.y) / 180f * Mathf.PI);
			zz = initialPosition.z + _shadowLenght * Mathf.Cos ((transform.eulerAngles.y - FollowShadowRotation.transform.eulerAngles.y) / 180f * Mathf.PI);
			transform.localPosition = new Vector3 (xx, transform.localPosition.y, zz);
		}
	}
}

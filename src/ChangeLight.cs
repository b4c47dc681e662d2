/*
 * After a two-second wait, pulses a volumetric line's width by the sine of a counter on each
 * physics step.
 */
using UnityEngine;
using System.Collections;
using VolumetricLines;

public class ChangeLight : MonoBehaviour
{
	public float _freq = 0.01f;
	private VolumetricLineBehavior _lightLine;
	private float _lineWidth;
	private bool is_initialized = false;
	private float counter = 0;
	
	IEnumerator Start()
	{

		yield return new WaitForSeconds(2);
		_lightLine = GetComponent<VolumetricLineBehavior>();
		_lineWidth = _lightLine.LineWidth;
		is_initialized = true;
	}
	
	void FixedUpdate ()
	{
		if (is_initialized) {
			_lightLine.LineWidth = _lineWidth * Mathf.Sin(counter);
			// With _freq 0.01, one sine cycle takes about 628 fixed steps.
			counter += _freq;
		}
	}
}

/*
 * Each time the object is enabled, its scale resets to one and then shrinks by one minus the curve
 * value over duration seconds, after which the object is recycled.
 */
using UnityEngine;
using System.Collections;

public class Explosion : MonoBehaviour {

	public AnimationCurve animationCurve;
	public float duration;

	void OnEnable () {
		StartCoroutine(Shrink ());
	}

	IEnumerator Shrink () {

		transform.localScale = Vector3.one;

		float timer = 0;
		float scale;

		while (timer < duration) {

			scale = 1 - animationCurve.Evaluate (timer / duration);
			transform.localScale = new Vector3 (scale, scale, scale);

			timer += Time.deltaTime;

			yield return 0;
		}

		this.Recycle();
	}
}

using System;
using UnityEngine;

/// <summary>
/// Slides its object (a menu panel, a button, a reward line) between the local positions set in
/// Positions: position 0 is where it is shown, position 1 where it is hidden.
/// </summary>
public class AnimateTweenUsingPositionArray : MonoBehaviour {

	public Vector3[] Positions;
	/// <summary>
	/// Seconds taken by InAnimation, OutAnimation and MoveToPostion(index).
	/// </summary>
	public float time = 0.5f;

	public void InAnimation() {
		MoveToPostion(0, false, time);
	}

	public void OutAnimation() {
		MoveToPostion(1, false, time);
	}

	public void MoveToPostion(int index) {
		MoveToPostion(index, false, time);
	}

	/// <summary>
	/// Slides to Positions[index] in duration seconds, at once for 0, then calls onComplete. With
	/// realTime the slide runs on real time, so slow motion or a paused game does not hold it.
	/// </summary>
	public void MoveToPostion(int index, bool realTime, float duration, Action onComplete = null) {
		if (duration <= 0) {
			transform.localPosition = Positions[index];
			if (onComplete != null) {
				onComplete();
			}
			return;
		}
		LTDescr tween = LeanTween.moveLocal(gameObject, Positions[index], duration).setEase(LeanTweenType.easeOutBack).setUseEstimatedTime(realTime);
		if (onComplete != null) {
			tween.setOnComplete(onComplete);
		}
	}
}

// Replacement for the FingerGestures touch plugin: DragRecognizer with DragGesture, FingerDownDetector with
// FingerDownEvent, and FingerGestures.SwipeDirection. Touches come from the start's `drag DX DY` through Drag.
using System;
using UnityEngine;

public static class FingerGestures {
	/// <summary>The direction of a swipe (MouseLook holds one; no value is named in src/).</summary>
	public enum SwipeDirection { }
}

/// <summary>One drag gesture: how far the finger moved.</summary>
public class DragGesture {
	public Vector2 DeltaMove { get; private set; }
	internal DragGesture(Vector2 deltaMove) { DeltaMove = deltaMove; }
	/// <summary>Clears the move, so this gesture moves nothing further.</summary>
	public void setDeltaMove() { DeltaMove = Vector2.zero; }
}

public class FingerDownEvent { }

/// <summary>Tells when a finger touches down.</summary>
public class FingerDownDetector : MonoBehaviour {
	public event Action<FingerDownEvent> OnFingerDown;
	internal void FingerDown() { if (OnFingerDown != null && isActiveAndEnabled) OnFingerDown(new FingerDownEvent()); }
}

/// <summary>Recognizes drags and raises OnGesture for each.</summary>
public class DragRecognizer : MonoBehaviour {
	public event Action<DragGesture> OnGesture;

	/// <summary>One touch that drags by delta: the finger goes down (for a FingerDownDetector beside this),
	/// then one drag gesture is raised.</summary>
	public void Drag(Vector2 delta) {
		if (!isActiveAndEnabled) return;
		FingerDownDetector down = GetComponent<FingerDownDetector>();
		if (down != null) down.FingerDown();
		if (OnGesture != null) OnGesture(new DragGesture(delta));
	}
}

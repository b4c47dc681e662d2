// Replacement for the LeanTween tweening plugin: LeanTween, LTDescr and LeanTweenType, as src/ calls them.
// A tween moves, turns or scales its object's transform over the frames with the named ease, then calls its
// completion. A hidden runner object, made on first use and kept across loads, advances every tween each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInQuad, easeInOutCubic, easeOutSine, easeInOutSine, easeInOutExpo, easeInBack, easeOutBack, easeSpring }

/// <summary>One tween: set up with the chained setters, driven by LeanTween's runner.</summary>
public class LTDescr {
	internal enum Kind { Move, MoveLocal, MoveX, MoveY, MoveZ, MoveLocalX, MoveLocalY, MoveLocalZ, Rotate, RotateLocal, RotateZ, Scale, ScaleX, ScaleY }

	internal GameObject target;
	internal Kind kind;
	internal Vector3 from, to;
	internal float time, delay, passed;
	internal bool started, pingPong, clamp, backwards;
	LeanTweenType ease;
	Action onComplete;
	/// <summary>Runs on unscaled time, unaffected by Time.timeScale.</summary>
	public bool useEstimatedTime;

	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setDelay(float delay) { this.delay = delay; return this; }
	/// <summary>Goes to the end and back, for ever (until cancelled).</summary>
	public LTDescr setLoopPingPong() { pingPong = true; return this; }
	/// <summary>Goes to the end, then starts again from the start, for ever (until cancelled).</summary>
	public LTDescr setLoopClamp() { clamp = true; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { this.useEstimatedTime = useEstimatedTime; return this; }

	/// <summary>Advances by dt seconds; true when the tween has ended.</summary>
	internal bool Advance(float dt) {
		if (delay > 0) { delay -= dt; if (delay > 0) return false; dt = -delay; delay = 0; }
		if (!started) { started = true; from = Read(); if (kind == Kind.Rotate || kind == Kind.RotateLocal || kind == Kind.RotateZ) to = Nearest(from, to); }
		passed += dt;
		float t = time > 0 ? Mathf.Clamp01(passed / time) : 1f;
		Write(Ease(backwards ? 1f - t : t));
		if (t < 1f) return false;
		if (pingPong) { backwards = !backwards; passed = 0; return false; }
		if (clamp) { passed = 0; return false; }
		return true;
	}
	internal void Complete() { if (onComplete != null) onComplete(); }

	Vector3 Read() {
		Transform tr = target.transform;
		switch (kind) {
		case Kind.Move: case Kind.MoveX: case Kind.MoveY: case Kind.MoveZ: return tr.position;
		case Kind.MoveLocal: case Kind.MoveLocalX: case Kind.MoveLocalY: case Kind.MoveLocalZ: return tr.localPosition;
		case Kind.Rotate: return tr.eulerAngles;
		case Kind.RotateLocal: case Kind.RotateZ: return tr.localEulerAngles;
		default: return tr.localScale;
		}
	}

	void Write(float e) {
		Transform tr = target.transform;
		Vector3 v = from + (to - from) * e;
		switch (kind) {
		case Kind.Move: tr.position = v; break;
		case Kind.MoveX: tr.position = new Vector3(v.x, tr.position.y, tr.position.z); break;
		case Kind.MoveY: tr.position = new Vector3(tr.position.x, v.y, tr.position.z); break;
		case Kind.MoveZ: tr.position = new Vector3(tr.position.x, tr.position.y, v.z); break;
		case Kind.MoveLocal: tr.localPosition = v; break;
		case Kind.MoveLocalX: tr.localPosition = new Vector3(v.x, tr.localPosition.y, tr.localPosition.z); break;
		case Kind.MoveLocalY: tr.localPosition = new Vector3(tr.localPosition.x, v.y, tr.localPosition.z); break;
		case Kind.MoveLocalZ: tr.localPosition = new Vector3(tr.localPosition.x, tr.localPosition.y, v.z); break;
		case Kind.Rotate: tr.eulerAngles = v; break;
		case Kind.RotateLocal: tr.localEulerAngles = v; break;
		case Kind.RotateZ: tr.localEulerAngles = new Vector3(tr.localEulerAngles.x, tr.localEulerAngles.y, v.z); break;
		case Kind.Scale: tr.localScale = v; break;
		case Kind.ScaleX: tr.localScale = new Vector3(v.x, tr.localScale.y, tr.localScale.z); break;
		case Kind.ScaleY: tr.localScale = new Vector3(tr.localScale.x, v.y, tr.localScale.z); break;
		}
	}

	/// <summary>The end angles taken the short way round from the start angles.</summary>
	static Vector3 Nearest(Vector3 a, Vector3 b) {
		return new Vector3(a.x + Mathf.DeltaAngle(a.x, b.x), a.y + Mathf.DeltaAngle(a.y, b.y), a.z + Mathf.DeltaAngle(a.z, b.z));
	}

	/// <summary>The eased progress for a linear progress t in [0, 1]; the back and spring eases overshoot.</summary>
	float Ease(float t) {
		const float back = 1.70158f;
		switch (ease) {
		case LeanTweenType.easeInQuad: return t * t;
		case LeanTweenType.easeInOutCubic: return t < 0.5f ? 4f * t * t * t : 1f - Mathf.Pow(2f - 2f * t, 3f) / 2f;
		case LeanTweenType.easeOutSine: return Mathf.Sin(t * Mathf.PI / 2f);
		case LeanTweenType.easeInOutSine: return (1f - Mathf.Cos(t * Mathf.PI)) / 2f;
		case LeanTweenType.easeInOutExpo:
			if (t <= 0f || t >= 1f) return t;
			return t < 0.5f ? Mathf.Pow(2f, 20f * t - 10f) / 2f : 1f - Mathf.Pow(2f, 10f - 20f * t) / 2f;
		case LeanTweenType.easeInBack: return t * t * ((back + 1f) * t - back);
		case LeanTweenType.easeOutBack: { float u = t - 1f; return 1f + u * u * ((back + 1f) * u + back); }
		case LeanTweenType.easeSpring: return 1f - (float)Math.Exp(-6f * t) * Mathf.Cos(4.5f * Mathf.PI * t);
		default: return t;
		}
	}
}

/// <summary>Starts tweens on a GameObject's transform and cancels them.</summary>
public static class LeanTween {
	static readonly List<LTDescr> tweens = new List<LTDescr>();
	static Runner runner;

	/// <summary>The hidden object whose Update advances every tween.</summary>
	class Runner : MonoBehaviour {
		void Update() {
			foreach (LTDescr d in tweens.ToArray()) {
				if (!tweens.Contains(d)) continue;
				if (!d.target) { tweens.Remove(d); continue; }
				if (d.Advance(d.useEstimatedTime ? Time.unscaledDeltaTime : Time.deltaTime)) { tweens.Remove(d); d.Complete(); }
			}
		}
	}

	static LTDescr Add(GameObject target, LTDescr.Kind kind, Vector3 to, float time) {
		if (!runner) {
			tweens.Clear();
			GameObject go = new GameObject("~LeanTween");
			UnityEngine.Object.DontDestroyOnLoad(go);
			runner = go.AddComponent<Runner>();
		}
		LTDescr d = new LTDescr { target = target, kind = kind, to = to, time = time };
		tweens.Add(d);
		return d;
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Move, to, time); }
	public static LTDescr moveX(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveX, new Vector3(to, 0, 0), time); }
	public static LTDescr moveY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveY, new Vector3(0, to, 0), time); }
	public static LTDescr moveZ(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveZ, new Vector3(0, 0, to), time); }
	public static LTDescr moveLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocal, to, time); }
	public static LTDescr moveLocalX(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocalX, new Vector3(to, 0, 0), time); }
	public static LTDescr moveLocalY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocalY, new Vector3(0, to, 0), time); }
	public static LTDescr moveLocalZ(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.MoveLocalZ, new Vector3(0, 0, to), time); }
	/// <summary>Turns to world euler angles.</summary>
	public static LTDescr rotate(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Rotate, to, time); }
	/// <summary>Turns to local euler angles.</summary>
	public static LTDescr rotateLocal(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.RotateLocal, to, time); }
	/// <summary>Turns the local z angle to the given degrees.</summary>
	public static LTDescr rotateZ(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.RotateZ, new Vector3(0, 0, to), time); }
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) { return Add(gameObject, LTDescr.Kind.Scale, to, time); }
	public static LTDescr scaleX(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.ScaleX, new Vector3(to, 0, 0), time); }
	public static LTDescr scaleY(GameObject gameObject, float to, float time) { return Add(gameObject, LTDescr.Kind.ScaleY, new Vector3(0, to, 0), time); }

	/// <summary>Whether a tween of the object is running.</summary>
	public static bool isTweening(GameObject gameObject) { return tweens.Exists(d => d.target == gameObject); }

	/// <summary>Stops every tween of the object where it is, without calling completions.</summary>
	public static void cancel(GameObject gameObject) { tweens.RemoveAll(d => d.target == gameObject); }
}

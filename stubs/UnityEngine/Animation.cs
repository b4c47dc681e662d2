// Stand-in for the engine's animation: Animator (parameters and a current state whose normalizedTime grows with
// time), the legacy Animation, AnimationClip and AnimationCurve (real Hermite interpolation). No clips are played.
using System.Collections.Generic;

namespace UnityEngine {
	public enum AnimatorUpdateMode { Normal = 0, UnscaledTime = 2 }

	public struct AnimatorStateInfo {
		readonly string state;
		/// <summary>Time in the state as a fraction of its length: 1 is one full run of the state.</summary>
		public float normalizedTime { get; private set; }
		internal AnimatorStateInfo(string state, float normalizedTime) { this.state = state; this.normalizedTime = normalizedTime; }
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>
	/// Parameters and one current state: the last state played, or the state named by the last trigger set.
	/// Every state lasts 1 second; its time grows each frame by the (scaled or unscaled) frame time times speed.
	/// There are no clips, so the root motion a walk clip would give is rootMotionSpeed (set by the scene), in
	/// metres a second along the object's forward, scaled by speed.
	/// </summary>
	public class Animator : MonoBehaviour {
		Dictionary<string, float> parameters = new Dictionary<string, float>();
		string state = "";
		float stateTime;
		public float speed = 1f;
		public AnimatorUpdateMode updateMode;
		public float rootMotionSpeed;
		/// <summary>How far the root moved in this frame.</summary>
		public Vector3 deltaPosition { get { return transform.forward * rootMotionSpeed * speed * FrameTime; } }
		float FrameTime { get { return updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime; } }

		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { return (int)GetFloat(name); }
		public float GetFloat(string name) { float v; return parameters.TryGetValue(name, out v) ? v : 0f; }
		public void SetBool(string name, bool value) { parameters[name] = value ? 1f : 0f; }
		/// <summary>Enters the state the trigger names, unless that state is already running: setting it again
		/// while it runs does not restart it. The trigger is used up at once.</summary>
		public void SetTrigger(string name) { if (state != name || stateTime >= 1f) Play(name); }
		/// <summary>A trigger is used up when set, so none is left waiting to be cleared.</summary>
		public void ResetTrigger(string name) { }
		public void Play(string stateName) { state = stateName; stateTime = 0f; }
		public void CrossFade(string stateName, float transitionDuration) { Play(stateName); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(state, stateTime); }

		void Update() {
			stateTime += FrameTime * speed;
			SendMessage("OnAnimatorMove", SendMessageOptions.DontRequireReceiver);
		}
		internal override void OnCloned() {
			base.OnCloned();
			parameters = new Dictionary<string, float>(parameters);
		}
	}

	/// <summary>The legacy animation player: a clip plays for 1 second.</summary>
	public class Animation : Behaviour {
		float playedAt = float.NegativeInfinity;
		public bool isPlaying { get { return Time.time < playedAt + 1f; } }
		public bool Play() { playedAt = Time.time; return true; }
		public bool Play(string animation) { return Play(); }
	}

	public class AnimationClip : Object { }

	public struct Keyframe {
		public float time, value, inTangent, outTangent;
		public Keyframe(float time, float value) : this(time, value, 0f, 0f) { }
		public Keyframe(float time, float value, float inTangent, float outTangent) {
			this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent;
		}
	}

	/// <summary>Keys in time order; between two keys a cubic Hermite curve through their values and tangents,
	/// outside them the first or last value.</summary>
	public class AnimationCurve {
		public Keyframe[] keys;
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float time) {
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			int i = 1;
			while (i < keys.Length && keys[i].time < time) i++;
			if (i == keys.Length) return keys[i - 1].value;
			Keyframe a = keys[i - 1], b = keys[i];
			float dt = b.time - a.time, s = (time - a.time) / dt, s2 = s * s, s3 = s2 * s;
			return (2f * s3 - 3f * s2 + 1f) * a.value + (s3 - 2f * s2 + s) * dt * a.outTangent
				+ (-2f * s3 + 3f * s2) * b.value + (s3 - s2) * dt * b.inTangent;
		}
	}
}

// Stand-in for the engine's audio: AudioSource and AudioClip keep their state (playing, pitch, volume); no sound.
namespace UnityEngine {
	/// <summary>A sound's data: it lasts length seconds (1 unless set).</summary>
	public class AudioClip : Object {
		public float length = 1f;
	}

	/// <summary>Plays its clip: playing from Play until Stop, or until the clip's length has passed in real time
	/// (a looping clip plays on). Without a clip nothing plays. One-shots leave no state.</summary>
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public float volume = 1f, pitch = 1f;
		bool playing;
		float startedAt;

		public bool isPlaying { get { return playing && clip != null && (loop || Time.unscaledTime < startedAt + clip.length); } }
		public void Play() { playing = true; startedAt = Time.unscaledTime; }
		public void Stop() { playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}
}

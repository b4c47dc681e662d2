// Stand-in for the engine's Camera (a perspective view: main, fieldOfView, clip planes, WorldToScreenPoint) and
// Screen, a fixed 1280 x 720 display at 320 dpi.
using System.Linq;

namespace UnityEngine {
	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static float dpi { get { return 320f; } }
	}

	public class Camera : Behaviour {
		/// <summary>Vertical field of view in degrees.</summary>
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f, farClipPlane = 1000f;

		/// <summary>The first enabled camera on an active object tagged MainCamera, or null.</summary>
		public static Camera main { get { return Engine.FindObjects(typeof(Camera)).Cast<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

		/// <summary>Pixels from the bottom left of the screen; z is the depth in front of the camera (a point behind
		/// it comes out mirrored, with a negative z).</summary>
		public Vector3 WorldToScreenPoint(Vector3 position) {
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * v.z, w = h * Screen.width / Screen.height;
			return new Vector3((v.x / w + 1f) * 0.5f * Screen.width, (v.y / h + 1f) * 0.5f * Screen.height, v.z);
		}
	}
}

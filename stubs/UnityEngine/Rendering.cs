// Stand-in for the engine's rendering: renderers, materials, textures, lights, particles, the immediate-mode GUI,
// gizmos and the scene's render and quality settings. Data holders: nothing is drawn.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public enum FogMode { Linear = 1, Exponential, ExponentialSquared }

	public class Texture : Object { }

	public class Texture2D : Texture {
		readonly int width;
		readonly Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		/// <summary>Uploads the pixels to the graphics card: nothing to do here.</summary>
		public void Apply() { }
	}

	public class Material : Object {
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public int renderQueue = 2000;
		/// <summary>The main color, the shader's "_Color".</summary>
		public Color color {
			get { Color c; return colors.TryGetValue("_Color", out c) ? c : Color.white; }
			set { SetColor("_Color", value); }
		}
		public void SetColor(string name, Color value) { colors[name] = value; }
	}

	/// <summary>Draws its object with its materials (one by default).</summary>
	public class Renderer : Component {
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class TrailRenderer : Renderer {
		/// <summary>Seconds a trail point lasts.</summary>
		public float time = 5f;
	}

	public class Light : Behaviour {
		public float intensity = 1f;
	}

	/// <summary>Plays for duration seconds each time its object is enabled.</summary>
	public class ParticleSystem : MonoBehaviour {
		public float duration = 1f;
		float startedAt;
		void OnEnable() { startedAt = Time.time; }
		public void Emit(int count) { startedAt = Time.time; }
		public bool IsAlive(bool withChildren) {
			return withChildren ? GetComponentsInChildren<ParticleSystem>().Any(p => p.IsAlive(false)) : Time.time < startedAt + duration;
		}
	}
	/// <summary>The legacy particle emitter and animator: flags only.</summary>
	public class ParticleEmitter : Component {
		public bool emit = true;
	}
	public class ParticleAnimator : Component {
		public bool autodestruct;
	}

	public class GUITexture : Behaviour {
		/// <summary>Where the texture is drawn, in pixels from the bottom left of the screen.</summary>
		public Rect pixelInset;
	}

	public class GUIStyleState {
		public Texture2D background;
	}
	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}
	/// <summary>Immediate-mode drawing from OnGUI: nothing is drawn.</summary>
	public static class GUI {
		public static int depth;
		public static void Label(Rect position, Texture image, GUIStyle style) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}

	/// <summary>Editor scene-view drawing: nothing is drawn.</summary>
	public static class Gizmos {
		public static Color color = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public static class RenderSettings {
		public static bool fog;
		public static FogMode fogMode = FogMode.ExponentialSquared;
		public static Color fogColor = Color.gray;
		public static float fogEndDistance = 300f;
		public static Color ambientLight, ambientSkyColor, ambientEquatorColor, ambientGroundColor;
		public static Material skybox = new Material();
	}

	public static class QualitySettings {
		public static float shadowDistance = 50f;
	}
}

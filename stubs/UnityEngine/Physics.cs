// Stand-in for the engine's physics: box, sphere and capsule colliders in world space, rays nearest hit first,
// and OnTriggerEnter / OnCollisionEnter when two colliders start to overlap in a physics step. No rigid-body motion.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	/// <summary>
	/// Imitates the engine's physics over each enabled collider on an active object: rays give hits
	/// nearest first, and each Simulate step keeps the overlapping pairs so an enter message goes
	/// out only when a pair starts to touch.
	/// </summary>
	public enum ForceMode { Force, Impulse }
	public enum RigidbodyConstraints { None = 0, FreezePositionY = 4, FreezeRotation = 112, FreezeAll = 126 }

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.one; } }

		/// <summary>The ray against this collider's box in its own space; the distance along the ray, or -1.</summary>
		internal virtual float Intersect(Vector3 origin, Vector3 dir, out Vector3 normal) {
			Vector3 o = transform.InverseTransformPoint(origin) - LocalCenter;
			Vector3 d = transform.InverseTransformPoint(origin + dir) - LocalCenter - o;
			Vector3 half = LocalSize * 0.5f;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = 0;
			for (int i = 0; i < 3; i++) {
				if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < -half[i] || o[i] > half[i]) { normal = Vector3.zero; return -1; } continue; }
				float t1 = (-half[i] - o[i]) / d[i], t2 = (half[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				tmax = Mathf.Min(tmax, t2);
			}
			Vector3 n = Vector3.zero; n[axis] = -Mathf.Sign(d[axis]);
			normal = transform.TransformDirection(n).normalized;
			if (tmin > tmax || tmax < 0) return -1;
			// A ray that starts inside the box hits it at distance 0 here; Unity's raycasts do not
			// detect a collider the ray starts inside.
			return Mathf.Max(tmin, 0f);
		}
		internal Bounds WorldBounds() {
			Vector3 half = LocalSize * 0.5f, min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
			for (int i = 0; i < 8; i++) {
				Vector3 p = transform.TransformPoint(LocalCenter + new Vector3((i & 1) == 0 ? -half.x : half.x, (i & 2) == 0 ? -half.y : half.y, (i & 4) == 0 ? -half.z : half.z));
				min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
				max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
			}
			return new Bounds { min = min, max = max };
		}
	}

	internal struct Bounds {
		public Vector3 min, max;
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
	}

	public class BoxCollider : Collider {
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class SphereCollider : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return Vector3.one * radius * 2f; } }
		internal override float Intersect(Vector3 origin, Vector3 dir, out Vector3 normal) {
			Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
			float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			Vector3 oc = origin - c;
			float b = Vector3.Dot(oc, dir), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			normal = Vector3.zero;
			if (disc < 0) return -1;
			float t = -b - Mathf.Sqrt(disc);
			if (t < 0) t = q <= 0 ? 0 : -1;
			if (t < 0) return -1;
			normal = (origin + dir * t - c).normalized;
			return t;
		}
	}

	/// <summary>Hit as the box that holds the capsule.</summary>
	public class CapsuleCollider : Collider {
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f, height = 2f;
		public int direction = 1;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { Vector3 s = Vector3.one * radius * 2f; s[direction] = Mathf.Max(height, radius * 2f); return s; } }
	}

	public class Rigidbody : Component {
		public bool useGravity = true, isKinematic, freezeRotation;
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		/// <summary>
		/// Velocity changes at once here; Unity applies the force in its next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += (mode == ForceMode.Impulse ? force : force * Time.fixedDeltaTime) / mass; }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		/// <summary>No rotation is simulated: torques are dropped.</summary>
		public void AddTorque(Vector3 torque) { }
		public void AddRelativeTorque(Vector3 torque) { }
	}

	public class CharacterJoint : Component { }

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
		/// <summary>The hit collider's Rigidbody's transform if it has one (a part of a body), else the collider's.</summary>
		public Transform transform { get { return collider == null ? null : rigidbody != null ? rigidbody.transform : collider.transform; } }
		public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
	}

	public struct ContactPoint {
		public Vector3 point, normal;
	}

	public class Collision {
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public ContactPoint[] contacts { get; internal set; }
	}

	public static class Physics {
		static HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();

		static IEnumerable<Collider> Live() {
			return Engine.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.Live.OfType<Collider>()).Where(c => c.enabled);
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(origin, direction, float.PositiveInfinity); }
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) {
			Vector3 dir = direction.normalized;
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Live()) {
				Vector3 n;
				float t = c.Intersect(origin, dir, out n);
				if (t >= 0 && t <= maxDistance) hits.Add(new RaycastHit { collider = c, distance = t, point = origin + dir * t, normal = n });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) {
			RaycastHit[] all = RaycastAll(origin, direction, maxDistance);
			hit = all.FirstOrDefault();
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit); }

		/// <summary>One physics step: pairs that start to overlap get OnTriggerEnter (one is a trigger) or OnCollisionEnter (one has a Rigidbody).</summary>
		internal static void Simulate() {
			Collider[] all = Live().ToArray();
			// Overlap is judged by world-axis boxes around each collider's local box, so spheres,
			// capsules and turned boxes touch sooner than in Unity.
			Bounds[] bounds = all.Select(c => c.WorldBounds()).ToArray();
			Rigidbody[] bodies = all.Select(c => c.attachedRigidbody).ToArray();
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < all.Length; i++)
				for (int j = i + 1; j < all.Length; j++) {
					Collider a = all[i], b = all[j];
					// The parts of one body do not meet: one Rigidbody's colliders, or, without one, one root's.
					bool oneBody = bodies[i] != null || bodies[j] != null ? bodies[i] == bodies[j] : a.transform.root == b.transform.root;
					if (oneBody || !bounds[i].Intersects(bounds[j])) continue;
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
					now.Add(pair);
					if (touching.Contains(pair)) continue;
					// Triggers fire here with no Rigidbody at all; Unity sends trigger messages
					// only when one of the two has one.
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
					} else if (bodies[i] != null || bodies[j] != null) {
						// The contact is the midpoint of the two transforms, with its normal
						// between them, not the surface point Unity reports.
						Vector3 p = (a.transform.position + b.transform.position) * 0.5f;
						a.gameObject.SendMessage("OnCollisionEnter", Contact(b, p, a.transform.position - b.transform.position), SendMessageOptions.DontRequireReceiver);
						b.gameObject.SendMessage("OnCollisionEnter", Contact(a, p, b.transform.position - a.transform.position), SendMessageOptions.DontRequireReceiver);
					}
				}
			touching = now;
		}
		static Collision Contact(Collider other, Vector3 point, Vector3 normal) {
			return new Collision { collider = other, contacts = new[] { new ContactPoint { point = point, normal = normal.normalized } } };
		}
	}
}

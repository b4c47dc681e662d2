// Stand-in for the engine's NavMeshAgent: no navigation mesh, so the agent walks its transform in a straight line
// to its destination at its speed, facing the way it walks; a parent that moves does not carry it.
namespace UnityEngine {
	public class NavMeshAgent : MonoBehaviour {
		public float speed = 3.5f, acceleration = 8f, stoppingDistance, baseOffset;
		Vector3 target;
		/// <summary>True from SetDestination until the agent arrives or is stopped.</summary>
		public bool hasPath { get; private set; }
		public Vector3 velocity { get; private set; }
		public Vector3 destination { get { return target; } set { SetDestination(value); } }

		public bool SetDestination(Vector3 target) { this.target = target; hasPath = true; return true; }
		/// <summary>Stops at once and drops the path; the next SetDestination walks again.</summary>
		public void Stop() { hasPath = false; velocity = Vector3.zero; }

		// An agent keeps its own place on the ground: a parent that moves (a vehicle it waits by) does not carry it.
		Transform carrier;
		Vector3 carrierAt, at;
		Quaternion carrierTurn;
		void Hold() {
			Transform p = transform.parent;
			if (p != null && p == carrier && (p.position != carrierAt || p.rotation != carrierTurn)) transform.position = at;
			carrier = p;
			if (p != null) { carrierAt = p.position; carrierTurn = p.rotation; }
		}
		void LateUpdate() { Hold(); at = transform.position; }
		void Update() { Hold(); Walk(); at = transform.position; }

		/// <summary>One frame's walk: speed times the frame time, no further than stoppingDistance from the
		/// destination (raised by baseOffset, the transform's height above the ground).</summary>
		void Walk() {
			velocity = Vector3.zero;
			if (!hasPath) return;
			Vector3 to = target + Vector3.up * baseOffset - transform.position;
			float left = to.magnitude - stoppingDistance;
			if (left <= 1e-4f) { hasPath = false; return; }
			Vector3 dir = to / to.magnitude;
			float step = Mathf.Min(speed * Time.deltaTime, left);
			transform.position += dir * step;
			if (Time.deltaTime > 0) velocity = dir * (step / Time.deltaTime);
			if (dir.x != 0 || dir.z != 0) transform.rotation = Quaternion.LookRotation(new Vector3(dir.x, 0, dir.z));
		}
	}
}

// Replacement for the engine's Standard Assets vehicles and cameras that src/ uses: CarController, CarAIControl,
// WheelEffects, AeroplaneAiControl, AutoCam, and the ImageEffects namespace. A car or aircraft AI drives its
// transform toward its target while it is on, and stops when told.
using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car {
	/// <summary>The car's engine: how fast it may go (units a second); a disabled controller does not drive.</summary>
	public class CarController : MonoBehaviour {
		public float MaxSpeed = 15f;
	}

	/// <summary>Drives its car on the ground toward its target while on, its speed easing toward the car's MaxSpeed.</summary>
	[RequireComponent(typeof(CarController))]
	public class CarAIControl : MonoBehaviour {
		public Transform target;
		public bool isCarOn;
		public float acceleration = 5f;
		public float turnSpeed = 90f;
		float speed;
		bool stopping;

		public Transform getTarget() { return target; }

		/// <summary>The driver is gone: the car brakes to a standstill and turns off.</summary>
		public void slowdownCarandStop() { stopping = true; }

		void Update() {
			if (!isCarOn) return;
			CarController car = GetComponent<CarController>();
			float top = stopping || !car.enabled ? 0f : car.MaxSpeed;
			speed = Mathf.MoveTowards(speed, top, acceleration * Time.deltaTime);
			if (stopping && speed <= 0f) { isCarOn = false; return; }
			Vector3 goal = new Vector3(target.position.x, transform.position.y, target.position.z);
			if (goal != transform.position)
				transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(goal - transform.position), turnSpeed * Time.deltaTime);
			transform.position = Vector3.MoveTowards(transform.position, goal, speed * Time.deltaTime);
		}
	}

	/// <summary>A wheel; on a bike it turns the handlebar (BikeSteering) with it, until the rider falls.</summary>
	public class WheelEffects : MonoBehaviour {
		public Transform BikeSteering;

		void Update() {
			if (BikeSteering != null) BikeSteering.localRotation = Quaternion.Euler(0f, transform.localEulerAngles.y, 0f);
		}
	}
}

namespace UnityStandardAssets.Vehicles.Aeroplane {
	/// <summary>Flies toward its target at its speed, turning to face it; StopHeli holds it hovering where it is.</summary>
	public class AeroplaneAiControl : MonoBehaviour {
		public bool StopHeli;
		public float speed = 20f;
		public float turnSpeed = 60f;
		Transform target;

		public void SetTarget(Transform target) { this.target = target; }

		void Update() {
			if (StopHeli || target == null || target.position == transform.position) return;
			transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(target.position - transform.position), turnSpeed * Time.deltaTime);
			transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
		}
	}
}

namespace UnityStandardAssets.Cameras {
	/// <summary>A camera that follows its target, easing to its position and turning to its heading.</summary>
	public class AutoCam : MonoBehaviour {
		public Transform target;
		public float moveSpeed = 3f;
		public float turnSpeed = 1f;

		void LateUpdate() {
			transform.position = Vector3.Lerp(transform.position, target.position, moveSpeed * Time.deltaTime);
			transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, turnSpeed * Time.deltaTime);
		}
	}
}

namespace UnityStandardAssets.ImageEffects {
	// SwitchMode.cs and MovementTutorialTriggersHandler.cs import this namespace and use nothing in it; a namespace
	// exists for another assembly only through a type in it, hence this empty one.
	static class NamespaceMarker { }
}

// Stand-in for the Unity engine's objects and components: no physics, no rendering. What physics
// would report (a wheel's rpm and ground contact, a body's velocity) is whatever the host last set.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
	}

	public class MonoBehaviour : Component {}

	public class GameObject {
		public string name;
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform)AddComponent(typeof(Transform));
			EngineLoop.objects.Add(this);
		}
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		public Component GetComponent(Type type) { return components.Find(type.IsInstanceOfType); }
	}

	// Translation-only parenting: a child's position is its parent's plus its localPosition.
	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		/// <summary>
		/// This stub always gives world up, whatever localRotation holds; in Unity, up turns with
		/// the transform's rotation.
		/// </summary>
		public Vector3 up { get { return new Vector3(0, 1, 0); } }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 centerOfMass;
	}

	public class AudioSource : Component {
		public float pitch;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class WheelCollider : Component {
		/// <summary>
		/// rpm and isGrounded are plain writable fields here; in Unity both are read-only and come
		/// from the physics step.
		/// </summary>
		public float motorTorque, brakeTorque, steerAngle, rpm, radius, mass, suspensionDistance;
		public JointSpring suspensionSpring;
		public WheelFrictionCurve forwardFriction, sidewaysFriction;
		public bool isGrounded;
		public WheelHit groundHit;
		public bool GetGroundHit(out WheelHit hit) {
			hit = groundHit;
			return isGrounded;
		}
	}

	public struct WheelHit { public Vector3 point; }
	public struct JointSpring { public float spring, damper; }
	public struct WheelFrictionCurve { public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness; }
	public class Collision { public GameObject gameObject; }
}

// Stand-in for the engine's own loop, not a Unity class: it holds the scene's objects, calls each
// behaviour's Start once and then, per frame, FixedUpdate, Update and OnGUI, and hands a collision
// that the host reports to OnCollisionEnter, by reflection on the scripts' own methods.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class EngineLoop {
		public static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

		// Empties the scene and names the level that the host builds next.
		public static void LoadScene(string name, int index) {
			objects.Clear();
			started.Clear();
			Application.loadedLevelName = name;
			Application.loadedLevel = index;
			Application.levelAsked = null;
			Time.time = Time.timeSinceLevelLoad = 0;
			Input.mouseHeld = Input.heldLastFrame = false;
		}

		public static void Frame() {
			foreach (string message in new[] { "Start", "FixedUpdate", "Update", "OnGUI" }) {
				foreach (MonoBehaviour b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) {
					if (message != "Start" || started.Add(b)) Send(b, message);
				}
			}
			Time.time += Time.fixedDeltaTime;
			Time.timeSinceLevelLoad += Time.fixedDeltaTime;
			Input.heldLastFrame = Input.mouseHeld;
		}

		public static void Collide(GameObject who, GameObject other) {
			foreach (MonoBehaviour b in who.components.OfType<MonoBehaviour>()) {
				Send(b, "OnCollisionEnter", new Collision { gameObject = other });
			}
		}

		static void Send(MonoBehaviour b, string message, params object[] args) {
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

// Stand-in for the Unity engine, written for this project from what the game's scripts call:
// the engine's own part, the frame loop that runs the scripts, and a way to clear the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public static class Engine {
		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		/// <summary>Empties the scene and resets time, keys, labels, assets and the level asked for.</summary>
		public static void Clear () {
			GameObject.scene.Clear ();
			touching.Clear ();
			Resources.Clear ();
			Input.Held.Clear ();
			GUI.Drawn.Clear ();
			Time.time = 0;
			Time.deltaTime = 0;
			Application.requestedLevel = null;
		}

		/// <summary>Steps one frame of the given length.</summary>
		public static void Step (float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().Where (b => !b.started).ToList ()) {
				b.started = true;
				Send (b, "Start");
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().Where (b => b.started).ToList ()) {
				if (b.gameObject.activeInHierarchy) {
					Send (b, "Update");
				}
			}
			foreach (Rigidbody body in Active<Rigidbody> ()) {
				body.Step (seconds);
			}
			Touch ();
			GUI.Drawn.Clear ();
			foreach (MonoBehaviour b in Active<MonoBehaviour> ().Where (b => b.started).ToList ()) {
				Send (b, "OnGUI");
			}
		}

		private static List<T> Active<T> () {
			return GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<T> ()).ToList ();
		}

		/// <summary>Sends trigger messages where a trigger overlaps, and collision messages where two solid colliders begin to.</summary>
		private static void Touch () {
			List<Collider> colliders = Active<Collider> ();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject || !a.Overlaps (b)) {
						continue;
					}
					now.Add ((a, b));
					bool before = touching.Contains ((a, b));
					if (a.isTrigger || b.isTrigger) {
						string message = before ? "OnTriggerStay" : "OnTriggerEnter";
						SendAll (a.gameObject, message, b);
						SendAll (b.gameObject, message, a);
					} else if (!before) {
						SendAll (a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						SendAll (b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}

		private static void SendAll (GameObject target, string message, object argument) {
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour> ()) {
				if (target.activeInHierarchy) {
					Send (b, message, argument);
				}
			}
		}

		/// <summary>Calls the script's method of that name, private ones too, as the engine does.</summary>
		private static void Send (MonoBehaviour target, string message, params object[] arguments) {
			(Type, string) key = (target.GetType (), message);
			if (!methods.TryGetValue (key, out MethodInfo method)) {
				method = methods [key] = key.Item1.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try {
				method?.Invoke (target, method.GetParameters ().Length == 0 ? null : arguments);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}
	}
}

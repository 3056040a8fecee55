// Stand-in for the Unity engine, written for this project from what the game's scripts call:
// objects, components and the scene that holds them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }

		/// <summary>A copy of the object with copies of its components, placed in the scene.</summary>
		public static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.SetActive (original.activeSelf);
			foreach (Component c in original.components.Skip (1)) {
				copy.components.Add (c.CopyFor (copy));
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public class GameObject : Object {
		/// <summary>Every object in the scene, in the order made.</summary>
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();

		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			scene.Add (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public GameObject gameObject { get { return this; } }

		/// <summary>Active itself and under active parents.</summary>
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () { return GetComponents<T> ().FirstOrDefault (); }
		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }
		public bool CompareTag (string tag) { return this.tag == tag; }

		public static GameObject Find (string name) {
			return scene.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.Where (o => o.tag == tag && o.activeInHierarchy).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T[] GetComponents<T> () { return gameObject.GetComponents<T> (); }
		public bool CompareTag (string tag) { return gameObject.CompareTag (tag); }

		internal virtual Component CopyFor (GameObject owner) {
			Component copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			return copy;
		}
	}

	/// <summary>Base of the game's scripts; the frame loop sends its messages by name.</summary>
	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position { get; set; }
		public Quaternion rotation = Quaternion.identity;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		/// <summary>Finds a child by name or by a path of names joined by '/'; inactive ones too.</summary>
		public Transform FindChild (string path) {
			Transform found = this;
			foreach (string part in path.Split ('/')) {
				found = found?.children.FirstOrDefault (c => c.name == part);
			}
			return found;
		}
	}
}

// Stand-in for the Unity engine, written for this project from what the game's scripts call:
// the components that the scripts use, timed by game time.
using System.Collections.Generic;

namespace UnityEngine {

	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName (string name) { return state == name; }
	}

	public class Animator : Component {
		private Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		private string state;
		private float stateEnd;

		public RuntimeAnimatorController runtimeAnimatorController;

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.TryGetValue (name, out bool value) && value; }

		/// <summary>The scene starts a state that lasts that many seconds of game time.</summary>
		public void Play (string state, float seconds) {
			this.state = state;
			stateEnd = Time.time + seconds;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layer) {
			return new AnimatorStateInfo { state = Time.time < stateEnd ? state : null };
		}

		internal override Component CopyFor (GameObject owner) {
			Animator copy = (Animator)base.CopyFor (owner);
			copy.bools = new Dictionary<string, bool> (bools);
			return copy;
		}
	}

	public class AudioSource : Component {
		/// <summary>Seconds of game time that one play lasts.</summary>
		public float length = 1;
		private bool playing;
		private float playStart;

		public bool isPlaying { get { return playing && Time.time - playStart < length; } }
		public void Play () { playing = true; playStart = Time.time; }
		public void Stop () { playing = false; }
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	/// <summary>A box of the given size about its object's position.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);
		public bool isTrigger;

		internal bool Overlaps (Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs (a.x - b.x) < (size.x + other.size.x) / 2
				&& System.Math.Abs (a.y - b.y) < (size.y + other.size.y) / 2
				&& System.Math.Abs (a.z - b.z) < (size.z + other.size.z) / 2;
		}
	}

	/// <summary>Falls under gravity and stands on the height at which it started.</summary>
	public class Rigidbody : Component {
		public const float gravity = 9.81f;
		public Vector3 velocity { get; set; }
		private float? ground;

		internal void Step (float seconds) {
			Vector3 p = transform.position, v = velocity;
			ground = ground ?? p.y;
			if (p.y > ground || v.y > 0) {
				v.y -= gravity * seconds;
			}
			p = p + v * seconds;
			if (p.y <= ground) {
				p.y = ground.Value;
				v.y = 0;
			}
			transform.position = p;
			velocity = v;
		}
	}

	public class Collision {
		public GameObject gameObject;
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}

	public class Image : Component { }
}

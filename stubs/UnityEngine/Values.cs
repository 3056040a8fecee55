// Stand-in for the Unity engine, written for this project from what the game's scripts call:
// values, assets, input, time, the GUI and level loading.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public override string ToString () { return string.Format (CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z); }
	}

	public struct Quaternion {
		public static readonly Quaternion identity = new Quaternion ();
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
	}

	public static class Screen {
		public static int width = 800;
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public static float Floor (float f) { return (float)Math.Floor (f); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
	}

	public static class Debug {
		/// <summary>Printed to standard error, so that the host's own output stays readable.</summary>
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public class Font : Object { }
	public class Sprite : Object { }
	public class RuntimeAnimatorController : Object { }

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { A, D, W, S, E, Space }

	public static class Input {
		/// <summary>The keys that the host holds down.</summary>
		public static readonly HashSet<KeyCode> Held = new HashSet<KeyCode> ();
		public static bool GetKey (KeyCode key) { return Held.Contains (key); }
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public static class GUI {
		/// <summary>The labels drawn in the current frame, for the host to read.</summary>
		public static readonly List<string> Drawn = new List<string> ();
		public static void Label (Rect position, string text, GUIStyle style) { Drawn.Add (text); }
	}

	public static class Resources {
		private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		/// <summary>The host registers an asset; a GameObject so registered is a prefab, outside the scene.</summary>
		public static void Register (string path, Object asset) {
			assets [path] = asset;
			GameObject.scene.Remove (asset as GameObject);
		}

		internal static void Clear () { assets.Clear (); }

		public static Object Load (string path) { return assets.TryGetValue (path, out Object asset) ? asset : null; }
		public static T Load<T> (string path) where T : Object { return Load (path) as T; }
	}

	public static class Application {
		/// <summary>The last level asked for, for the host to read; null until one is.</summary>
		public static string requestedLevel { get; internal set; }
		public static void LoadLevel (string name) { requestedLevel = name; }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static void LoadScene (string sceneName) { Application.LoadLevel (sceneName); }
	}
}

// The host's part, which a Unity scene and the engine would do: builds a level's objects in code
// (art is blank placeholders), holds keys and steps frames of the stand-in's frame loop.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps one built level in statics: Build clears the engine and fills them, then Hold, Play and
/// Status use them.
/// </summary>
public static class Level {

	/// <summary>
	/// Levels Build accepts; "base" uses the unsuffixed script classes, every other name the
	/// classes ending in "_" and that name.
	/// </summary>
	public static readonly string[] Names = { "base", "lava", "sat", "space", "super", "west" };
	// The player's AudioSources, in the order the controllers take them.
	public static readonly string[] Sounds = { "run", "jump", "yawn", "zipper", "clothes", "timmy" };
	/// <summary>
	/// One frame is 0.02 seconds of game time, so Hold steps 1.5 seconds as 75 frames.
	/// </summary>
	public const float frame = 1 / 50f;
	/// <summary>
	/// Build starts WakeUp for this long just after Engine.Clear sets game time to 0.
	/// </summary>
	public const float wakeUpSeconds = 3;

	public static GameObject player;
	/// <summary>
	/// Dynamic because its class is picked by name at run time, so its members bind when used.
	/// </summary>
	public static dynamic controller;
	static GameObject movie, blockWall, atticDoor;
	static Image black;
	static Animator ui;
	/// <summary>
	/// Build sets this before any Usable call, since Usable adds it to each object.
	/// </summary>
	static Type interactable;

	/// <summary>Builds the level: base (MyPlayerController, Interactable, RoomEnter) or the classes with its suffix.</summary>
	public static void Build (string level) {
		// For "lava" the suffix is "_lava", so script ("RoomEnter") loads RoomEnter_lava; the true
		// argument makes a missing class throw.
		string suffix = level == "base" ? "" : "_" + level;
		Func<string, Type> script = name => typeof (RoomEnter).Assembly.GetType (name + suffix, true);
		interactable = script ("Interactable");
		Type roomEnter = script ("RoomEnter");
		// Space sits 270 lower; the Rigidbody takes the player's starting height as its ground.
		float y = level == "space" ? -270 : 0;

		// Clear must come before every new object, since each GameObject joins the scene list it
		// empties.
		Engine.Clear ();
		foreach (string path in new [] { "TimmyBase/Char", "SuperTimmy/CharSuper", "CowboyTimmy/CharCowboy", "SpaceTimmy/CharSpace" }) {
			Resources.Register (path, new RuntimeAnimatorController { name = path });
		}
		Resources.Register ("cereal/cereal bowl empty", new Sprite { name = "cereal bowl empty" });
		// Registering removes the dog from the scene, so it acts only as a prefab.
		GameObject dog = new GameObject ("Dog_p");
		dog.AddComponent<Animator> ();
		dog.AddComponent<AudioSource> ();
		Resources.Register ("DogBase/Dog_p", dog);

		ui = new GameObject ("Ui").AddComponent<Animator> ();
		Transform canvas = new GameObject ("Canvas").transform;
		movie = Child (canvas, "Movie", 0, 0);
		movie.SetActive (false);
		Child (canvas, "WeekDay", 0, 0);
		Text countText = Child (canvas, "Text", 0, 0).AddComponent<Text> ();
		black = Child (canvas, "Black", 0, 0).AddComponent<Image> ();

		// Six rooms in a row, ten units wide along x, each from z -5 to 5.
		Transform[] rooms = new Transform[7];
		// Room i is centred at x = 10i - 5, so room 2 covers x 10 to 20; rooms [0] stays unused.
		for (int i = 1; i <= 6; i++) {
			GameObject coll = new GameObject ("Room0" + i + "Coll");
			coll.tag = "RoomCollider";
			coll.transform.position = new Vector3 (10 * i - 5, y, 0);
			Box (coll, new Vector3 (10, 10, 10), true);
			coll.AddComponent (roomEnter);
			rooms [i] = Child (coll.transform, "Room0" + i, 10 * i - 5, y).transform;
		}
		string[] clothes = { "Shirt", "Trousers", "Shoes" };
		for (int i = 0; i < clothes.Length; i++) {
			Usable (rooms [1], clothes [i], 3 + 2 * i, y).tag = "Clothing";
		}
		Usable (rooms [2], "Toothbrush", 15, y, typeof (Animator), typeof (AudioSource));
		// Space has no cereal bowl; its breakfast is the floating pieces built below.
		if (level != "space") {
			Usable (rooms [3], "Cereal", 25, y, typeof (SpriteRenderer), typeof (Animator), typeof (AudioSource));
		}
		Child (rooms [3], "Dog_p_1", 28, y);
		if (level == "west") {
			atticDoor = Child (rooms [2], "AtticDoor", 17, y);
			Usable (rooms [2], "Backpack", 18, y);
			Usable (rooms [4], "note", 35, y, typeof (AudioSource));
		} else {
			atticDoor = null;
			Usable (rooms [4], "Backpack", 35, y);
		}
		Usable (rooms [5], "DogFood", 43, y, typeof (Animator), typeof (AudioSource));
		Child (rooms [5], "DogBowl", 45, y).AddComponent<Animator> ();
		Child (rooms [5], "DogSpawn", 47, y);
		blockWall = Child (rooms [6], "BlockWall", 55, y);
		if (level == "sat") {
			Usable (rooms [4], "tvStand", 38, y);
		}
		if (level == "space") {
			// Tall enough to reach Timmy wherever a piece is in its bob.
			for (int i = 0; i < 10; i++) {
				GameObject piece = Child (rooms [3], "cerealPiece" + i, 21.5f + 0.8f * i, y);
				piece.tag = "cerealPiece";
				Box (piece, new Vector3 (0.5f, 16, 1), true);
				piece.AddComponent<floatingCereal> ();
			}
			GameObject ship = Child (rooms [6], "alienShip", 58, y);
			ship.tag = "alienShip";
			Box (ship, new Vector3 (1, 2, 1), false);
		}

		player = new GameObject ("Player");
		player.tag = "Player";
		player.transform.position = new Vector3 (1, y, 0);
		player.AddComponent<Animator> ().Play ("WakeUp", wakeUpSeconds);
		// One AudioSource per Sounds entry, in order: KeyboardController plays index 1 to jump and
		// Status pairs source i with Sounds [i].
		foreach (string sound in Sounds) {
			player.AddComponent<AudioSource> ();
		}
		// Solid, so it gets trigger messages from rooms and usables and OnCollisionEnter from the
		// alien ship.
		Box (player, new Vector3 (1, 2, 1), false);
		player.AddComponent<Rigidbody> ();
		controller = player.AddComponent (script ("MyPlayerController"));
		// Set before any Engine.Step, so the controller's Start on the first frame finds them.
		controller.countText = countText;
		controller.black = black;
		controller.myGUIStyle = new GUIStyle ();
	}

	static GameObject Child (Transform parent, string name, float x, float y) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent;
		child.transform.position = new Vector3 (x, y, 0);
		return child;
	}

	static void Box (GameObject owner, Vector3 size, bool isTrigger) {
		Collider box = owner.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = isTrigger;
	}

	/// <summary>An object that Timmy uses with E held, through the level's interactable.</summary>
	static GameObject Usable (Transform room, string name, float x, float y, params Type[] parts) {
		GameObject thing = Child (room, name, x, y);
		foreach (Type part in parts) {
			thing.AddComponent (part);
		}
		Box (thing, new Vector3 (1, 2, 1), true);
		thing.AddComponent (interactable);
		return thing;
	}

	/// <summary>Holds the keys (w, a, s, d, e, space, joined by +; none for "wait") for that many seconds, until a level loads.</summary>
	public static void Hold (string keys, float seconds) {
		Input.Held.Clear ();
		if (keys != "wait") {
			foreach (string key in keys.Split ('+')) {
				// Key names match without case, so "space" gives Space; an unknown name throws
				// FormatException, which Program prints as an error.
				string name = Enum.GetNames<KeyCode> ().FirstOrDefault (n => n.Equals (key, StringComparison.OrdinalIgnoreCase));
				Input.Held.Add (Enum.Parse<KeyCode> (name ?? throw new FormatException ("no key " + key)));
			}
		}
		// Steps Math.Round (seconds / frame) frames, 0.5 seconds being 25, and stops once a script
		// asks for a level.
		for (int i = 0; i < Math.Round (seconds / frame) && Application.requestedLevel == null; i++) {
			Engine.Step (frame);
		}
	}

	/// <summary>Reads one line, "KEYS SECONDS" or "wait SECONDS", and plays it.</summary>
	public static void Play (string line) {
		string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
		// The invariant culture reads "1.5" alike under any culture; negative seconds are refused.
		if (words.Length != 2 || !float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds) || seconds < 0) {
			throw new FormatException ("expected KEYS SECONDS, e.g. d+e 1.5");
		}
		Hold (words [0], seconds);
	}

	static string Shown (GameObject o) {
		// Reports the object's own active flag, not activeInHierarchy, and "-" for a missing one
		// such as atticDoor outside west.
		return o == null ? "-" : o.activeSelf ? "on" : "off";
	}

	/// <summary>
	/// The invariant culture keeps numbers alike everywhere; timer joins the last frame's labels,
	/// obj lists which of Obj1 to Obj5 are set on the Ui animator, and sounds names the playing
	/// sources by index.
	/// </summary>
	public static string Status () {
		AudioSource[] aud = player.GetComponents<AudioSource> ();
		return string.Format (CultureInfo.InvariantCulture,
			"t={0:0.00} pos={1} room={2} timer={3} text=\"{4}\" black={5} obj={6} movie={7} wall={8} door={9} sounds={10} anim={11} level={12}",
			Time.time, player.transform.position, controller.currRoom ?? "-", string.Join ("|", GUI.Drawn),
			controller.countText.text, Shown (black.gameObject),
			string.Join (",", Enumerable.Range (1, 5).Where (i => ui.GetBool ("Obj" + i))),
			Shown (movie), Shown (blockWall), Shown (atticDoor),
			string.Join (",", Sounds.Where ((name, i) => aud [i].isPlaying)),
			player.GetComponent<Animator> ().runtimeAnimatorController?.name ?? "-",
			Application.requestedLevel ?? "-");
	}
}

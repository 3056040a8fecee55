using System;
using Character;
using UnityEngine;

/// <summary>Plays a level built by the example's level builder, by held keys.</summary>
static class Play {

	public static dynamic Timmy { get { return Level.controller; } }

	public static string Text { get { return Timmy.countText.text; } }

	/// <summary>Builds the level and waits out WakeUp.</summary>
	public static void Start (string level) {
		Level.Build (level);
		Level.Hold ("wait", Level.wakeUpSeconds + Level.frame);
	}

	public static void WalkTo (float x) {
		float dx = x - Level.player.transform.position.x;
		Level.Hold (dx > 0 ? "d" : "a", Math.Abs (dx) / KeyboardController.speed);
	}

	public static void Use () {
		Level.Hold ("e", 0.1f);
	}

	/// <summary>Does one task of the routine: 0 dress, 1 brush, 2 eat, 3 feed the dog, 4 take the backpack.</summary>
	public static void Stage (string level, int stage) {
		if (stage == 0) {
			WalkTo (2);
			Level.Hold ("d+e", 1.4f);
		} else if (stage == 2 && level == "space") {
			WalkTo (29.5f);
		} else if (stage == 4 && level == "west") {
			WalkTo (35);
			Use ();
			WalkTo (18);
			Use ();
		} else {
			WalkTo (new [] { 0, 15, 25, 43, 35 } [stage]);
			Use ();
		}
	}

	public static void Stages (string level, int count) {
		for (int stage = 0; stage < count; stage++) {
			Stage (level, stage);
		}
	}

	/// <summary>An object under a room's visuals, Room0N, found even when hidden.</summary>
	public static GameObject Thing (int room, string path) {
		string visuals = "Room0" + room;
		return GameObject.Find (visuals + "Coll").transform.FindChild (path == null ? visuals : visuals + "/" + path).gameObject;
	}

	public static GameObject Canvas (string child) {
		return GameObject.Find ("Canvas").transform.FindChild (child).gameObject;
	}

	public static bool Sound (string name) {
		return Level.player.GetComponents<AudioSource> () [Array.IndexOf (Level.Sounds, name)].isPlaying;
	}

	public static bool Ui (int objective) {
		return GameObject.Find ("Ui").GetComponent<Animator> ().GetBool ("Obj" + objective);
	}
}

/*
 * Drives each level only through held keys and waits, then checks what the frames leave behind:
 * positions, active flags, Animator bools, playing sounds, drawn labels and the level asked for.
 * Each test begins with Level.Build or Play.Start, and its waits are counted in 0.02-second
 * frames, so 0.5 seconds means 25 steps.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, each playing its level by held keys.</summary>
public class JobTests {

	/// <summary>
	/// Runs each theory once for each of the six level names.
	/// </summary>
	public static TheoryData<string> AllLevels = new TheoryData<string> (Level.Names);
	const string Controls = "Press WASD To move, E to Interact/Pickup, And Space To Jump!";

	[Theory, MemberData (nameof (AllLevels))]
	public void WakeUpHoldsTimmyAndYawnsOnce (string level) {
		Level.Build (level);
		// These 25 frames fall inside the 3-second WakeUp state, so d+w leaves x at its start of
		// 1.
		Level.Hold ("d+w", 0.5f);
		Assert.True (Level.player.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("WakeUp"));
		Assert.Equal (1f, Level.player.transform.position.x);
		Assert.True (Play.Canvas ("WeekDay").activeSelf);
		Assert.True (Play.Sound ("yawn"));
		// At 2.5 seconds the one-second yawn has ended but WeekDay still shows; by 3.1 seconds it
		// is hidden.
		Level.Hold ("wait", 2);
		Assert.False (Play.Sound ("yawn"));
		Assert.True (Play.Canvas ("WeekDay").activeSelf);
		Level.Hold ("wait", 0.6f);
		Assert.False (Play.Canvas ("WeekDay").activeSelf);
	}

	[Theory, MemberData (nameof (AllLevels))]
	public void WasdWalksAndSpaceJumps (string level) {
		Play.Start (level);
		Vector3 start = Level.player.transform.position;
		Animator animator = Level.player.GetComponent<Animator> ();
		// Fifty frames at 5 units per second; the direction is not normalised, so d+w gains 5 on
		// both x and z.
		Level.Hold ("d+w", 1);
		Assert.Equal (start.x + 5, Level.player.transform.position.x, 0.15f);
		Assert.Equal (start.z + 5, Level.player.transform.position.z, 0.15f);
		Assert.True (Play.Sound ("run"));
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, so this checks that Status formats invariantly; the
		// culture is restored before asserting.
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		string status = Level.Status ();
		CultureInfo.CurrentCulture = culture;
		Assert.Contains (string.Format (CultureInfo.InvariantCulture, " pos=({0:0.0}, {1:0.0}, {2:0.0}) ", start.x + 5, start.y, start.z + 5), status);
		Assert.True (animator.GetBool ("PressD") && animator.GetBool ("PressW"));
		Assert.False (animator.GetBool ("PressA") || animator.GetBool ("PressS"));
		Level.Hold ("a+s", Level.frame);
		Assert.True (animator.GetBool ("PressA") && animator.GetBool ("PressS") && !animator.GetBool ("PressD"));
		Level.Hold ("wait", Level.frame);
		Assert.False (Play.Sound ("run"));

		// Five frames of a jump at 6 units per second upward.
		Level.Hold ("space", 0.1f);
		Assert.True (Level.player.transform.position.y > start.y);
		Assert.True (Play.Sound ("jump"));
		Level.Hold ("d", 0.2f);
		Assert.False (Play.Sound ("run"));
		// A jump at 6 against gravity 9.81 lands after about 1.2 seconds, and Rigidbody clamps y
		// to the ground exactly, so Equal needs no tolerance.
		Level.Hold ("wait", 2);
		Assert.Equal (start.y, Level.player.transform.position.y);
	}

	[Theory, MemberData (nameof (AllLevels))]
	public void EnteringARoomShowsOnlyItsVisuals (string level) {
		Play.Start (level);
		// Room 2's trigger box spans x 10 to 20.
		Play.WalkTo (12);
		Assert.Equal ("Room02Coll", (string)Play.Timmy.currRoom);
		for (int room = 1; room <= 6; room++) {
			Assert.Equal (room == 2, Play.Thing (room, null).activeSelf);
		}
	}

	/// <summary>
	/// Every level but sat shows the missed-bus label once about 240 seconds have passed.
	/// </summary>
	[Theory]
	[InlineData ("base", "3:59", true)]
	[InlineData ("lava", "3:59", true)]
	[InlineData ("space", "3:59", true)]
	[InlineData ("super", "3:59", true)]
	[InlineData ("west", "3:59", true)]
	[InlineData ("sat", "1666:38", false)]
	public void TheTimerCountsDownToTheMissedBus (string level, string first, bool missed) {
		Level.Build (level);
		Level.Hold ("wait", Level.frame);
		// Single also checks that exactly one label was drawn in the last frame.
		Assert.Equal (first, GUI.Drawn.Single ());
		// After 0.02 + 239.9 seconds the bus is not yet missed; five more frames pass 240.
		Level.Hold ("wait", 239.9f);
		Assert.NotEqual ("You Missed The Bus, Timmy...", GUI.Drawn.Single ());
		Level.Hold ("wait", 0.1f);
		Assert.Equal (missed, GUI.Drawn.Single () == "You Missed The Bus, Timmy...");
	}

	[Theory, MemberData (nameof (AllLevels))]
	public void HintsShowTheControlsThenTheDueStepAndClear (string level) {
		Level.Build (level);
		Level.Hold ("wait", Level.frame);
		Assert.Equal (Controls, Play.Text);
		Assert.True (Play.Canvas ("Black").activeSelf);
		// Waits out WakeUp, then goes to the toothbrush at x 15 while still undressed.
		Level.Hold ("wait", Level.wakeUpSeconds);
		Play.WalkTo (15);
		Play.Use ();
		Assert.Equal ("Get Dressed First, Timmy!", Play.Text);
		Assert.True (Play.Sound ("timmy"));
		Assert.True (Play.Canvas ("Black").activeSelf);
		Level.Hold ("wait", 5);
		Assert.Equal ("", Play.Text);
		Assert.False (Play.Canvas ("Black").activeSelf);
	}

	[Theory]
	[InlineData ("base", "TimmyBase/Char")]
	[InlineData ("lava", "TimmyBase/Char")]
	[InlineData ("sat", "TimmyBase/Char")]
	[InlineData ("super", "SuperTimmy/CharSuper")]
	[InlineData ("west", "CowboyTimmy/CharCowboy")]
	public void TheMorningRoutineRunsInOrder (string level, string dressed) {
		Play.Start (level);
		Play.Stage (level, 0);
		Assert.All (new [] { "Shirt", "Trousers", "Shoes" }, piece => Assert.False (Play.Thing (1, piece).activeSelf));
		Assert.True (Play.Sound ("clothes"));
		// The names are the paths Build registered, so this tells which outfit was set.
		Assert.Equal (dressed, Level.player.GetComponent<Animator> ().runtimeAnimatorController.name);

		Play.Stage (level, 1);
		GameObject toothbrush = Play.Thing (2, "Toothbrush");
		Assert.True (toothbrush.GetComponent<Animator> ().GetBool ("Stop"));
		Assert.True (toothbrush.GetComponent<AudioSource> ().isPlaying);

		Play.Stage (level, 2);
		Assert.Equal ("cereal bowl empty", Play.Thing (3, "Cereal").GetComponent<SpriteRenderer> ().sprite.name);

		Play.Stage (level, 3);
		Assert.True (Play.Thing (5, "DogBowl").GetComponent<Animator> ().GetBool ("Fill"));
		GameObject dog = Play.Thing (5, "Dog_p");
		// The dog appears at DogSpawn's x, while the room 3 dog is hidden.
		Assert.Equal (Play.Thing (5, "DogSpawn").transform.position.x, dog.transform.position.x);
		Assert.True (dog.GetComponent<Animator> ().GetBool ("DinnerBell"));
		Assert.True (dog.GetComponent<AudioSource> ().isPlaying);
		Assert.False (Play.Thing (3, "Dog_p_1").activeSelf);

		Play.Stage (level, 4);
		// Find skips inactive objects, so null also covers a backpack that was only deactivated.
		Assert.Null (GameObject.Find ("Backpack"));
		Assert.True (Play.Sound ("zipper"));
		Assert.Equal (5, (int)Play.Timmy.Objective);
		// The Ui animator's Obj bools are checked one frame after the last stage.
		Level.Hold ("wait", Level.frame);
		Assert.All (Enumerable.Range (1, 5), objective => Assert.True (Play.Ui (objective)));
	}

	[Theory]
	[InlineData ("base", "timmyFightsCrime")]
	[InlineData ("lava", "transition")]
	[InlineData ("super", "timmyAtHighNoon")]
	[InlineData ("west", "timmyThroughTime")]
	public void WinningShowsTheMovieAndLoadsTheNextLevelSevenSecondsLater (string level, string next) {
		Play.Start (level);
		Play.Stages (level, 5);
		Play.WalkTo (48);
		Assert.False (Play.Canvas ("Movie").activeSelf);
		// Steps right one frame at a time, at most 100 frames, until the movie shows.
		for (int i = 0; i < 100 && !Play.Canvas ("Movie").activeSelf; i++) {
			Level.Hold ("d", Level.frame);
		}
		Assert.True (Play.Canvas ("Movie").activeSelf);
		Vector3 won = Level.player.transform.position;
		string label = GUI.Drawn.Single ();
		// For 6.9 seconds the keys move nothing, the label holds and no level is asked for; 0.1
		// second more, seven in all, brings the next level.
		Level.Hold ("a+space", 6.9f);
		Assert.Equal (won, Level.player.transform.position);
		Assert.Equal (label, GUI.Drawn.Single ());
		Assert.Null (Application.requestedLevel);
		Level.Hold ("wait", 0.1f);
		Assert.Equal (next, Application.requestedLevel);
	}

	[Fact]
	public void WestNoteOpensTheAttic () {
		Play.Start ("west");
		Play.Stages ("west", 4);
		Assert.True (Play.Thing (2, "AtticDoor").activeSelf);
		Play.WalkTo (35);
		Play.Use ();
		Assert.Equal ("Oh No! They've Got Your Backpack In The Attic!", Play.Text);
		Assert.True (Play.Canvas ("Black").activeSelf);
		Assert.True (Play.Thing (4, "note").GetComponent<AudioSource> ().isPlaying);
		Assert.False (Play.Thing (2, "AtticDoor").activeSelf);
	}

	[Fact]
	public void SatTvPlaysTheMovieAndTheFinishOpensTheWall () {
		Play.Start ("sat");
		Play.WalkTo (38);
		Play.Use ();
		Assert.True (Play.Canvas ("Movie").activeSelf);
		Play.Stages ("sat", 5);
		Play.WalkTo (51);
		Assert.False (Play.Thing (6, "BlockWall").activeSelf);
		// Eight seconds passes the seven the other levels wait, yet sat asks for no level.
		Level.Hold ("wait", 8);
		Assert.Null (Application.requestedLevel);
	}

	[Fact]
	public void SpaceCerealFloatsAndTenPiecesMakeBreakfast () {
		Play.Start ("space");
		Play.Stage ("space", 0);
		Assert.Equal ("SpaceTimmy/CharSpace", Level.player.GetComponent<Animator> ().runtimeAnimatorController.name);
		Play.WalkTo (20.3f);
		// Start values sure to be replaced by the first sample near -270.
		float low = 0, high = -1000;
		for (int i = 0; i < 100; i++) {
			Level.Hold ("wait", Level.frame);
			float y = Play.Thing (3, "cerealPiece0").transform.position.y;
			low = System.Math.Min (low, y);
			high = System.Math.Max (high, y);
		}
		// Over 100 frames piece 0 bobs 7 units either side of -270.
		Assert.Equal (-277, low, 0.1f);
		Assert.Equal (-263, high, 0.1f);

		Play.WalkTo (23);
		// Before brushing, touching a piece only shows this hint and takes nothing.
		Assert.Equal ("Brush your teeth before eating yours food, Timmy!", Play.Text);
		Assert.True (Play.Thing (3, "cerealPiece0").activeSelf);
		Play.Stage ("space", 1);
		Play.WalkTo (27.5f);
		// At x 27.5 piece 9 at x 28.7 is still out of reach, since the boxes meet only within (1 +
		// 0.5) / 2 = 0.75 in x; x 29 reaches it.
		Assert.Single (GameObject.FindGameObjectsWithTag ("cerealPiece"));
		Assert.Equal (2, (int)Play.Timmy.Objective);
		Play.WalkTo (29);
		Assert.Empty (GameObject.FindGameObjectsWithTag ("cerealPiece"));
		Assert.Equal (3, (int)Play.Timmy.Objective);
	}

	[Fact]
	public void SpaceFinishOpensTheWallAndTheShipLeaves () {
		Play.Start ("space");
		Play.Stages ("space", 5);
		Play.WalkTo (51);
		Assert.False (Play.Thing (6, "BlockWall").activeSelf);
		Play.WalkTo (58);
		Assert.Equal ("timmyInSpaceSplash", Application.requestedLevel);
	}
}

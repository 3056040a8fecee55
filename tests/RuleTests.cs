/*
 * Tests play the base level through Play's held-key helpers and read the controller's numClothes,
 * Objective and hint text. Each test starts from a freshly built level after the wake-up wait.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the morning routine rests on.</summary>
public class RuleTests {

	[Fact]
	public void DressingEndsOnlyWithTheLastClothingPiece () {
		Play.Start ("base");
		Play.WalkTo (2);
		// Holding d+e for 0.7 seconds collects two pieces, and the objective stays 0 until a
		// further 0.5 seconds finish dressing.
		Level.Hold ("d+e", 0.7f);
		Assert.Equal (2, (int)Play.Timmy.numClothes);
		Assert.Equal (0, (int)Play.Timmy.Objective);
		Assert.Null (Level.player.GetComponent<Animator> ().runtimeAnimatorController);
		Level.Hold ("d+e", 0.5f);
		Assert.Equal (1, (int)Play.Timmy.Objective);
	}

	[Fact]
	public void ALaterTaskRemindsOfTheStepThatIsDue () {
		string[] due = { "Get Dressed First, Timmy!", "Don't Forget To Brush, Timmy!", "Eat Your Breakfast, Timmy!", "Feed The Dog Before You Leave, Timmy!" };
		Play.Start ("base");
		for (int stage = 0; stage < due.Length; stage++) {
			// Using the spot at x 35 before each stage shows the reminder for the stage that is
			// due, and then Stage completes that stage.
			Play.WalkTo (35);
			Play.Use ();
			Assert.Equal (due [stage], Play.Text);
			Assert.Equal (stage, (int)Play.Timmy.Objective);
			Play.Stage ("base", stage);
		}
	}

	[Fact]
	public void AHintLastsFiveSecondsAfterItWasLastAskedFor () {
		Play.Start ("base");
		Play.WalkTo (15);
		Level.Hold ("e", 3);
		// The hint is still shown 4.9 seconds after the key is released and is gone 0.1 seconds
		// later, so five seconds count from the last press.
		Level.Hold ("wait", 4.9f);
		Assert.Equal ("Get Dressed First, Timmy!", Play.Text);
		Assert.True (Play.Canvas ("Black").activeSelf);
		Level.Hold ("wait", 0.1f);
		Assert.Equal ("", Play.Text);
		Assert.False (Play.Canvas ("Black").activeSelf);
	}
}

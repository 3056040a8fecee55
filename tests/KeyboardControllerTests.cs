/*
 * Tests drive KeyboardController.Move on a player body that Body builds fresh each time, steering
 * it through Input.Held and advancing time with Engine.Step. They check position, vertical
 * velocity and whether the second AudioSource is playing.
 */
using Character;
using UnityEngine;
using Xunit;

public class KeyboardControllerTests {

	static Transform Body () {
		Engine.Clear ();
		GameObject timmy = new GameObject ("Player");
		timmy.AddComponent<Rigidbody> ();
		timmy.AddComponent<AudioSource> ();
		// The second AudioSource is the one the jump test reads as the jump sound.
		timmy.AddComponent<AudioSource> ();
		Engine.Step (0.1f);
		return timmy.transform;
	}

	[Theory]
	[InlineData (KeyCode.A, -0.5f, 0f)]
	[InlineData (KeyCode.D, 0.5f, 0f)]
	[InlineData (KeyCode.W, 0f, 0.5f)]
	[InlineData (KeyCode.S, 0f, -0.5f)]
	public void EachKeyMovesItsWayAtTheFixedSpeed (KeyCode key, float x, float z) {
		Transform t = Body ();
		Input.Held.Add (key);
		KeyboardController.Move (t);
		// One Move call shifts the body 0.5 along one axis: from the origin, A gives x -0.5 while
		// z and y stay 0.
		Assert.Equal (x, t.position.x, 3);
		Assert.Equal (z, t.position.z, 3);
		Assert.Equal (0f, t.position.y);
	}

	[Fact]
	public void SpaceJumpsOnlyWhileStanding () {
		Transform t = Body ();
		AudioSource jump = t.GetComponents<AudioSource> () [1];
		Input.Held.Add (KeyCode.Space);
		KeyboardController.Move (t);
		Assert.Equal (KeyboardController.jumpSpeed, t.GetComponent<Rigidbody> ().velocity.y);
		Assert.True (jump.isPlaying);

		// After one step the body is airborne, and Space then leaves the vertical velocity
		// unchanged and plays no sound.
		Engine.Step (0.1f);
		jump.Stop ();
		float rising = t.GetComponent<Rigidbody> ().velocity.y;
		KeyboardController.Move (t);
		Assert.True (t.position.y > 0);
		Assert.Equal (rising, t.GetComponent<Rigidbody> ().velocity.y);
		Assert.False (jump.isPlaying);

		Input.Held.Clear ();
		// Thirty steps of 0.1 give three seconds, enough to land back at y 0 before Space works
		// again.
		for (int i = 0; i < 30; i++) {
			Engine.Step (0.1f);
		}
		Assert.Equal (0f, t.position.y);
		Input.Held.Add (KeyCode.Space);
		KeyboardController.Move (t);
		Assert.True (jump.isPlaying);
	}
}

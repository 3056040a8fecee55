using UnityEngine;

namespace Character {

	/// <summary>
	/// Moves the player with the held keys: A and D along -x and +x, W and S along +z and -z (the
	/// depth of a room). Space while standing jumps and plays the jump sound.
	/// </summary>
	public static class KeyboardController {

		// Units per second.
		public const float speed = 5.0f;
		// Upward velocity given by a jump.
		public const float jumpSpeed = 6.0f;

		public static void Move (Transform transform) {
			Vector3 direction = new Vector3 (0, 0, 0);
			if (Input.GetKey (KeyCode.A)) {
				direction.x -= 1;
			}
			if (Input.GetKey (KeyCode.D)) {
				direction.x += 1;
			}
			if (Input.GetKey (KeyCode.W)) {
				direction.z += 1;
			}
			if (Input.GetKey (KeyCode.S)) {
				direction.z -= 1;
			}
			transform.position = transform.position + direction * (speed * Time.deltaTime);

			// Standing is having no vertical velocity; the body only has that on the ground.
			Rigidbody body = transform.GetComponent<Rigidbody> ();
			if (Input.GetKey (KeyCode.Space) && body.velocity.y == 0) {
				body.velocity = new Vector3 (body.velocity.x, jumpSpeed, body.velocity.z);
				// The controllers take the AudioSources in the order run, jump, yawn, zipper,
				// clothes, Timmy.
				transform.GetComponents<AudioSource> () [1].Play ();
			}
		}
	}
}

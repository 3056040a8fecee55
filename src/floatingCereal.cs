using UnityEngine;

/// <summary>
/// Bobs a cereal piece up and down around a fixed height of -270.
/// </summary>
public class floatingCereal : MonoBehaviour {

    protected float angle;

    private float maxUpAndDown = 7.0f;      //floats 7 up and 7 down, so 14 total
    private float speed = 190.0f;
    protected float toRadians = Mathf.Deg2Rad;

    void Start(){

	}
	
	// Update is called once per frame
	void Update () {
        // At 190 degrees per second one full bob takes about 1.9 seconds.
        angle = angle + speed * Time.deltaTime;

        // Wrapping keeps the angle small so float precision holds during long play.
        if (angle > 360)
        {
            angle = angle - 360.0f;
        }
        // The height is absolute, not relative to the start; the piece swings 7 units either side
        // of -270.
        transform.position = new Vector3(transform.position.x, -270 + maxUpAndDown * Mathf.Sin (angle * toRadians)  , transform.position.z);
	}
}

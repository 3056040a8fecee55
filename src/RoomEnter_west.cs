/*
 * Player-tagged colliders entering set MyPlayerController_west.currRoom to this trigger's name;
 * Room06Coll enables winning.
 */
using UnityEngine;

public class RoomEnter_west : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<MyPlayerController_west> ().currRoom = gameObject.name;
		}
	}

}

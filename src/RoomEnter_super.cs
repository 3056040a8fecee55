/*
 * Player-tagged colliders entering set MyPlayerController_super.currRoom to this trigger's name;
 * Room06Coll enables winning.
 */
using UnityEngine;

public class RoomEnter_super : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<MyPlayerController_super> ().currRoom = gameObject.name;
		}
	}

}

/*
 * Sets MyPlayerController_lava.currRoom to this trigger's name when a Player-tagged collider
 * enters.
 */
using UnityEngine;

public class RoomEnter_lava : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<MyPlayerController_lava> ().currRoom = gameObject.name;
		}
	}

}

/*
 * Sets MyPlayerController.currRoom to this trigger's name when a Player-tagged collider enters.
 */
using UnityEngine;

public class RoomEnter : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<MyPlayerController> ().currRoom = gameObject.name;
		}
	}

}

/*
 * Sets MyPlayerController_sat.currRoom to this trigger's name when a Player-tagged collider
 * enters.
 */
using UnityEngine;

public class RoomEnter_sat : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<MyPlayerController_sat> ().currRoom = gameObject.name;
		}
	}

}

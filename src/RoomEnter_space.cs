/*
 * Player-tagged colliders entering set MyPlayerController_space.currRoom to this trigger's name,
 * driving checkRoom visibility.
 */
using UnityEngine;

public class RoomEnter_space : MonoBehaviour {


	void OnTriggerEnter(Collider col){
		if(col.gameObject.tag == "Player"){
			col.gameObject.GetComponent<MyPlayerController_space> ().currRoom = gameObject.name;
		}
	}

}

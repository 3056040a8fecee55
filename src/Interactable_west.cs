/*
 * Handles the interact key for one object in the western level, driving a MyPlayerController_west
 * through the same dress, brush, eat, feed-dog and backpack sequence keyed on its Objective. Each
 * trigger frame with Using set calls checkObject, which branches on this object's tag or name. The
 * final clothing piece raises Objective and loads the cowboy animator controller. A later step
 * only fires when Objective equals its index, and an early touch shows the current reminder. An
 * extra object named note reacts at Objective 4 by showing a message and opening the attic door.
 */
using UnityEngine;

public class Interactable_west : MonoBehaviour {
	
	public bool stop;
	/// <summary>
	/// Set only on Clothing-tagged objects. Its length, logged at Start, is the number of active
	/// clothing pieces that must all be picked up.
	/// </summary>
	private GameObject[] Clothing;
	private AudioSource audio;
	
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		stop = false;
		if (gameObject.tag == "Clothing") {
			Clothing = GameObject.FindGameObjectsWithTag("Clothing");	
			Debug.Log(Clothing.Length);
		} 
	}
	
	// Update is called once per frame
	void Update () {
		if (stop) {
			gameObject.GetComponent<Animator> ().SetBool ("Stop", true);
		}
		
		
	}		
	
	void OnTriggerEnter(Collider col) {
		
		if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_west>().Using) {
			checkObject(col);
			
		}
		
	}
	
	/// <summary>
	/// Stay lets the player press E after already standing inside the trigger, whereas Enter only
	/// sees a key held on arrival.
	/// </summary>
	void OnTriggerStay(Collider col) {
		if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_west>().Using) {
			checkObject (col);
			
		}
	}
	
    void checkObject(Collider col){
        MyPlayerController_west script = col.gameObject.GetComponent<MyPlayerController_west>();
        
        // Deactivating the piece stops its trigger callbacks, so each piece adds exactly one to
        // numClothes.
        if (gameObject.tag == "Clothing") {
			script.numClothes++;
			gameObject.SetActive (false);
			script.tClothes.Play ();
			// Example: with four pieces found at Start, the fourth pickup makes numClothes 4,
			// which equals Clothing.Length, so Objective moves from 0 to 1.
			if (script.numClothes == Clothing.Length) {
				script.Objective++;
				RuntimeAnimatorController timmyTheClown =  Resources.Load("CowboyTimmy/CharCowboy")as RuntimeAnimatorController;
				script.gameObject.GetComponent<Animator>().runtimeAnimatorController = timmyTheClown;
			}
        } 
        if (gameObject.name == "Toothbrush") {
            if (script.Objective == 1) {
                gameObject.GetComponent<Animator> ().SetBool ("Stop", true);
                stop = true;
                script.Objective++;
                audio.Play();
            } else if (script.Objective < 1) {
                // An early touch shows the reminder for the current step, for example the
                // get-dressed text at Objective 0. Later touches do nothing, because Objective has
                // already passed 1.
                script.setCountText(script.Objective);
            }
            
        }
        
        if (gameObject.name == "Cereal") {
            if (script.Objective == 2) {
                
                gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("cereal/cereal bowl empty");
                gameObject.GetComponent<Animator> ().SetBool ("Stop", true);
                stop = true;
                script.Objective++;
                audio.Play();
            } else if (script.Objective < 2) {
                script.setCountText(script.Objective);
            }
            
        }
        
        if (gameObject.name == "DogFood") {
            if (script.Objective == 3) {
                GameObject.Find("DogBowl").gameObject.GetComponent<Animator>().SetBool("Fill",true);
                audio.Play();
                gameObject.GetComponent<Animator> ().SetBool ("Stop", true);
                stop = true;
                script.Objective++;
                
                GameObject dogPrefab = Resources.Load<GameObject>("DogBase/Dog_p");
                // The dog is spawned at DogSpawn's position and rotation and parented under the
                // object named Room05, so it is shown and hidden along with that object.
                GameObject dog = (GameObject)Instantiate(dogPrefab, GameObject.Find("DogSpawn").transform.position, GameObject.Find("DogSpawn").transform.rotation);
                dog.transform.parent = GameObject.Find("Room05").transform;
                dog.gameObject.GetComponent<Animator>().SetBool("DinnerBell", true);
                AudioSource	dogAudio = dog.gameObject.GetComponent<AudioSource>();
                dogAudio.Play();
            } else if (script.Objective < 3) {
                script.setCountText(script.Objective);
            }
            
        }
        
        if(gameObject.name == "Backpack"){
            if (script.Objective == 4) {
                script.tZipper.Play ();
                gameObject.SetActive (false);
                script.Objective++;
                
            }else if (script.Objective< 4) {
                script.setCountText(script.Objective);
            }
        }
        
         if(gameObject.name == "note"){
            // This shares the Backpack's step but does not advance Objective, so it runs on every
            // trigger frame while E is held at Objective 4. It mirrors setCountText's display by
            // stamping startTime and showing the black panel, then hides Room02's AtticDoor.
            if (script.Objective == 4) {
                script.countText.text = "Oh No! They've Got Your Backpack In The Attic!";
                script.startTime = Time.time;
                script.black.gameObject.SetActive(true);
                audio.Play();
                GameObject.Find("Room02Coll").transform.FindChild("Room02/AtticDoor").gameObject.SetActive(false);
                
            }
        }
    }
		
}

/*
 * Reacts when a player holds the interact key inside this object's trigger, and advances that
 * player's Objective only when this object is the one the current step expects. OnTriggerEnter and
 * OnTriggerStay check the player's Using flag and then call checkObject. checkObject branches on
 * this object's tag or name. Clothing pieces are counted and hidden, and collecting the last one
 * moves Objective from 0 to 1 and swaps the player's animator controller. Toothbrush, Cereal,
 * DogFood and Backpack act only at Objective 1, 2, 3 and 4 in turn, and touching one too early
 * shows the reminder for the current step.
 */
using UnityEngine;

public class Interactable_super : MonoBehaviour {

	public bool stop;
	/// <summary>
	/// Filled only on objects tagged Clothing, which are the only ones that reach the count check.
	/// FindGameObjectsWithTag returns active objects, so the length is the number of clothing
	/// pieces present at Start.
	/// </summary>
	private GameObject[] Clothing;
	private AudioSource audio;

	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource> ();
		stop = false;
			if (gameObject.tag == "Clothing") {
				Clothing = GameObject.FindGameObjectsWithTag("Clothing");				
			} 
	}
	
	// Update is called once per frame
	void Update () {
		// Once an item has been used, stop stays true, so the animator's Stop parameter is set
		// again on every frame.
		if (stop) {
			gameObject.GetComponent<Animator> ().SetBool ("Stop", true);
		}


	}		

	void OnTriggerEnter(Collider col) {

		if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_super>().Using) {
			checkObject(col);

		}

	}

	void OnTriggerStay(Collider col) {
		if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_super>().Using) {
		checkObject (col);

		}
	}

	void checkObject(Collider col){
		MyPlayerController_super script = col.gameObject.GetComponent<MyPlayerController_super> ();
				
			if (gameObject.tag == "Clothing") {
			script.numClothes++;
			// Deactivating the piece stops its trigger callbacks, so each piece is counted only
			// once.
			gameObject.SetActive (false);
			script.tClothes.Play ();
			// Example: if three pieces are found at Start, the third pickup raises numClothes to
			// 3, which equals Clothing.Length, so Objective moves from 0 to 1.
			if (script.numClothes == Clothing.Length) {
				script.Objective++;
				RuntimeAnimatorController timmyTheClown =  Resources.Load("SuperTimmy/CharSuper")as RuntimeAnimatorController;
				script.gameObject.GetComponent<Animator>().runtimeAnimatorController = timmyTheClown;
			}
			} 
			if (gameObject.name == "Toothbrush") {
				// OnTriggerStay repeats while E is held. After a success Objective is already 2,
				// so neither branch runs on later frames.
				if (script.Objective == 1) {
					gameObject.GetComponent<Animator> ().SetBool ("Stop", true);
					stop = true;
					script.Objective++;
					audio.Play();
				} else if (script.Objective < 1) {
					// Shows the reminder for the step the player is on. For example, Objective 0
					// gives the get-dressed text.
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

	}


}

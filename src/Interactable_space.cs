/*
 * Drives a stage-gated chore sequence from the player's MyPlayerController_space, acting whenever
 * a Player-tagged collider in this trigger has Using set. All items share the progress stored on
 * that controller: numClothes counts pickups, and Objective holds the stage. Gathering all
 * clothing moves Objective to 1 and gives the player the SpaceTimmy/CharSpace animator controller.
 * The toothbrush, cereal, dog food and backpack then each act only at stages 1, 2, 3 and 4.
 * Reaching an item before its stage shows the stage through setCountText, and reaching it
 * afterwards does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Interactable_space : MonoBehaviour {

    public bool stop;
	/// <summary>
	/// Lists the Clothing-tagged objects that are active at Start, only for clothing items; the
	/// pickup total is compared against its length.
	/// </summary>
	GameObject[] Clothing;
    AudioSource audio;
	// Use this for initialization
	void Start () {
        audio = GetComponent<AudioSource>();
        stop = false;

        if (gameObject.tag == "Clothing")
        {
            Clothing = GameObject.FindGameObjectsWithTag("Clothing");
        }
    }
	
	// Update is called once per frame
	void Update () {
	    // After the item is used, stop keeps the Animator's Stop parameter true on every frame.
	    if (stop)
        {
            gameObject.GetComponent<Animator>().SetBool("Stop",true);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_space>().Using)
        {
            checkObject(col);
        }
    }
    /// <summary>
    /// Repeats the Using check on every physics step inside the trigger; because Objective must
    /// equal the item's stage, a completed item is not counted twice.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_space>().Using)
        {
            checkObject(col);
        }
    }

    void checkObject(Collider col)
    {
        MyPlayerController_space moveScript = col.gameObject.GetComponent<MyPlayerController_space>();

        if (this.gameObject.tag == "Clothing")
        {
            moveScript.numClothes++;
            // Deactivating the piece ends its trigger callbacks, so it is counted only once.
            this.gameObject.SetActive(false);
            moveScript.tClothes.Play();
            // For example, with five pieces, numClothes reaches 5 on the last pickup, which equals
            // Clothing.Length and advances Objective from 0 to 1.
            if(moveScript.numClothes == Clothing.Length)
            {
                moveScript.Objective++;
                RuntimeAnimatorController ac = Resources.Load("SpaceTimmy/CharSpace") as RuntimeAnimatorController;
                col.gameObject.GetComponent<Animator>().runtimeAnimatorController = ac;
            }
        }

        if (this.gameObject.name == "Toothbrush")
        {
            if (moveScript.Objective == 1)
            {
                this.gameObject.GetComponent<Animator>().SetBool("Stop", true);
                stop = true;
                moveScript.Objective++;
                
                audio.Play();
            }
            else if (moveScript.Objective < 1)
            {
                moveScript.setCountText(moveScript.Objective);
            }
        }

        if (this.gameObject.name == "Cereal")
        {
            if (moveScript.Objective == 2)
            {
                this.gameObject.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("cereal/cereal bowl empty");
                this.gameObject.GetComponent<Animator>().SetBool("Stop", true);
                stop = true;
                moveScript.Objective++;
                audio.Play();
            }
            else if(moveScript.Objective < 2)
            {
                moveScript.setCountText(moveScript.Objective);
            }
        }

        if (this.gameObject.name == "DogFood")
        {
            if (moveScript.Objective == 3)
            {
                GameObject.Find("DogBowl").gameObject.GetComponent<Animator>().SetBool("Fill",true);
                
                audio.Play();
                this.gameObject.GetComponent<Animator>().SetBool("Stop", true);
                stop = true;
                moveScript.Objective++;


                GameObject dogPrefab = Resources.Load<GameObject>("DogBase/Dog_p");
                // The spawned dog takes DogSpawn's position and rotation; GameObject.Find sees
                // only active objects.
                GameObject dog = (GameObject)GameObject.Instantiate(dogPrefab, GameObject.Find("DogSpawn").transform.position, GameObject.Find("DogSpawn").transform.rotation);
                dog.transform.parent = GameObject.Find("Room05").transform;
                dog.gameObject.GetComponent<Animator>().SetBool("DinnerBell",true);

                AudioSource dogAudio = dog.gameObject.GetComponent<AudioSource>();
                dogAudio.Play();
            }
            else if (moveScript.Objective < 3)
            {
                moveScript.setCountText(moveScript.Objective);
            }
        }
        if (this.gameObject.name == "Backpack")
        {
            if(moveScript.Objective == 4)
            {

                moveScript.tZipper.Play();
                // The backpack is zipped and hidden as Objective moves from 4 to 5.
                this.gameObject.SetActive(false);
                moveScript.Objective++;

                
            }
            else if(moveScript.Objective < 4)
            {
                moveScript.setCountText(moveScript.Objective);
            }
        }
    }
}

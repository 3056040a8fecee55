/*
 * Handles the player's use of scene items. A MyPlayerController_sat on the Player-tagged collider
 * must have Using set before checkObject runs, and it does so on both entering and staying in this
 * trigger. That controller stores the shared progress: numClothes for clothing collected and
 * Objective for the current stage. Clothing closes stage 0, then the toothbrush, cereal, dog food
 * and backpack each act only when Objective equals 1 to 4 in order. An early touch sends the stage
 * to setCountText instead. A tvStand activates the player's movie object whatever the stage is.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Interactable_sat : MonoBehaviour {

    public bool stop;
	/// <summary>
	/// Every Clothing-tagged object active at Start is stored here, only for clothing items; its
	/// length sets when the clothing stage is done.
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
	    // The Animator's Stop parameter is reasserted every frame after this item has been used.
	    if (stop)
        {
            gameObject.GetComponent<Animator>().SetBool("Stop",true);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_sat>().Using)
        {
            checkObject(col);
        }
    }
    /// <summary>
    /// Because Stay runs on every physics step while the player is inside, pressing Using after
    /// walking in still reaches checkObject.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_sat>().Using)
        {
            checkObject(col);
        }
    }

    void checkObject(Collider col)
    {
        MyPlayerController_sat moveScript = col.gameObject.GetComponent<MyPlayerController_sat>();

        if (this.gameObject.tag == "Clothing")
        {
            moveScript.numClothes++;
            // The piece is deactivated as it is counted, so further trigger calls cannot count it
            // again.
            this.gameObject.SetActive(false);
            moveScript.tClothes.Play();
            // With two pieces, the second pickup brings numClothes to 2, matching Clothing.Length,
            // so Objective becomes 1 and the TimmyBase/Char controller is applied.
            if(moveScript.numClothes == Clothing.Length)
            {
                moveScript.Objective++;
                RuntimeAnimatorController ac = Resources.Load("TimmyBase/Char") as RuntimeAnimatorController;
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

        // Dog food fills DogBowl, spawns a dog under Room05 and starts the dog's DinnerBell
        // animation and sound.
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
                this.gameObject.SetActive(false);
                moveScript.Objective++;

                
            }
            else if(moveScript.Objective < 4)
            {
                moveScript.setCountText(moveScript.Objective);
            }
        }
        if (this.gameObject.name == "tvStand")
        {
            // This runs on every check while Using is held in the trigger, and it does not depend
            // on or change Objective.
            col.gameObject.GetComponent<MyPlayerController_sat>().movie.SetActive(true);
        }
    }
}

/*
 * Runs a staged chain of chores for the player. Whenever a Player-tagged object inside this
 * trigger has its MyPlayerController Using flag set, checkObject acts on this object's tag or
 * name. Progress is kept on the player's controller: numClothes counts clothing picked up, and
 * Objective is the stage. Clothing completes stage 0, then the toothbrush needs 1, cereal 2, dog
 * food 3 and the backpack 4. Touching an item too early passes the current Objective to
 * setCountText, and touching it after its stage does nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Interactable : MonoBehaviour {

    public bool stop;
	/// <summary>
	/// Holds every Clothing-tagged object that is active at Start; only its length is read, as the
	/// number of pickups that finishes the clothing stage.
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
	    // Once an item is finished, its Animator's Stop flag is set again on every frame.
	    if (stop)
        {
            gameObject.GetComponent<Animator>().SetBool("Stop",true);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController>().Using)
        {
            checkObject(col);
        }
    }
    /// <summary>
    /// Stay repeats the check on every physics step while the player is inside, so pressing Using
    /// after entering still counts; the Objective equality tests stop a finished item from
    /// advancing the stage twice.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController>().Using)
        {
            checkObject(col);
        }
    }

    void checkObject(Collider col)
    {
        MyPlayerController moveScript = col.gameObject.GetComponent<MyPlayerController>();

        if (this.gameObject.tag == "Clothing")
        {
            moveScript.numClothes++;
            // Deactivating the piece ends its trigger callbacks, so each piece is counted only
            // once.
            this.gameObject.SetActive(false);
            moveScript.tClothes.Play();
            // With three clothing objects, the third pickup makes numClothes 3, which equals
            // Clothing.Length, so Objective rises from 0 to 1 and the player gets the
            // TimmyBase/Char animator controller.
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
                // The dog is spawned at DogSpawn's position and rotation and then parented to
                // Room05; GameObject.Find only returns active objects.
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
                // The backpack is hidden after it moves Objective from 4 to 5, the last stage
                // handled here.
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

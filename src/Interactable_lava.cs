/*
 * Steps the player through ordered chores using a MyPlayerController_lava found on the
 * Player-tagged collider in this trigger, whenever that controller's Using flag is true. The stage
 * counters live on the player, in numClothes and Objective, so every item in the scene reads and
 * advances the same progress. Collecting every clothing piece lifts Objective to 1, and after that
 * the toothbrush, cereal, dog food and backpack each require Objective to equal 1, 2, 3 and 4 in
 * turn. An item reached before its stage reports the stage through setCountText. An item reached
 * after its stage is ignored.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Interactable_lava : MonoBehaviour {

    public bool stop;
	/// <summary>
	/// Filled only on clothing items, with the Clothing-tagged objects that are active at Start;
	/// its length is the pickup total needed.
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
	    // The stop flag keeps driving the Animator's Stop parameter to true on every frame after
	    // use.
	    if (stop)
        {
            gameObject.GetComponent<Animator>().SetBool("Stop",true);
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_lava>().Using)
        {
            checkObject(col);
        }
    }
    /// <summary>
    /// Stay fires repeatedly while the player remains in the trigger, so pressing Using after
    /// walking in still works.
    /// </summary>
    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" && col.gameObject.GetComponent<MyPlayerController_lava>().Using)
        {
            checkObject(col);
        }
    }

    void checkObject(Collider col)
    {
        MyPlayerController_lava moveScript = col.gameObject.GetComponent<MyPlayerController_lava>();

        if (this.gameObject.tag == "Clothing")
        {
            moveScript.numClothes++;
            // Disabling the clothing piece stops further trigger events from counting it again.
            this.gameObject.SetActive(false);
            moveScript.tClothes.Play();
            // For example, with four pieces, the fourth pickup makes numClothes equal 4 and
            // Clothing.Length, which advances Objective and swaps in the TimmyBase/Char
            // controller.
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
                // The cereal bowl's sprite is replaced with the empty-bowl image loaded from
                // Resources.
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
                // The dog prefab is placed at DogSpawn's transform; assigning its parent
                // afterwards keeps that world position.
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
    }
}

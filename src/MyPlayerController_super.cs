using UnityEngine;
using UnityEngine.UI; //Text

/// <summary>
/// Player script for the super level: like the space level, but reaching Room06Coll with Objective
/// 5 plays a movie and loads the next level after a delay.
/// </summary>
public class MyPlayerController_super : MonoBehaviour {
    private bool win = false;
    private float winDelayStart;
    private GameObject movie;

    private float startTime;            //so that text doesnt dissapear
    private float textLifetime;

    public bool Using = false;          //if using key (door, cereal, pick item ect...)
    public int Objective = 0;           //dialouge used to determine end-game animation

    public int numClothes = 0;          //total # of clothes on, for WakeUp() animation frame

    public string currRoom;             //current room timmy is in. Correlates with room colliders for animation purposes
    public GameObject[] Rooms;          //number of floorSections
    private int numRooms;               //used to determine currRoom in room colliders

    private bool Yawned;                //limits how many times yawn audio plays (not SatYawned())

    private Animator animator;
    private Animator UI_Anim;

    private AudioSource[] aud;
    public AudioSource tRun;            //last set for run
    public AudioSource tJump;           //jump/takeoff set
    public AudioSource tYawn;           //yawn set
    public AudioSource tClothes;        //cereal and item pick up set
    public AudioSource tZipper;         //zipper used for donning weighted jumpshit 

    public AudioSource tTimmy;          //timmy audio dialouge for room collider failures

    public Text countText;              //timmy text response for room collider failures
    public Image black;                 //for darkening background

    public Text timeText;

    private string timeLeftMinutes;     //timer
    private string timeLeftSeconds;

    public float timeLeft;              //total time to play

    public Font myFont;

    private GameObject BlockWall;

    public GUIStyle myGUIStyle;


    // Use this for initialization
    void Start () {
    Rooms = GameObject.FindGameObjectsWithTag("RoomCollider");
    numRooms = Rooms.Length;

    animator = GetComponent<Animator>();
    UI_Anim=GameObject.Find("Ui").GetComponent<Animator>();

    numClothes = 0;
    // Clears text before the audio sources are assigned; -1 does not play tTimmy.
    setCountText(-1);
    // Found while active; the Movie child is only enabled when the level is won.
    movie = GameObject.Find("Canvas").transform.FindChild("Movie").gameObject;

    timeLeft = 240;
    Objective = 0;
    textLifetime = 5;

    black.gameObject.SetActive(false);
    // Needs at least six AudioSources in the order run, jump, yawn, zipper, clothes, Timmy.
    aud = GetComponents<AudioSource>();
    tRun = aud[0];
    tJump = aud[1];
    tYawn = aud[2];
    tZipper=aud[3];
    tClothes=aud[4];
    tTimmy = aud[5];
    setCountText(5);            //movement instructions at beg

    Yawned = false;

    BlockWall=GameObject.Find("Room06Coll").transform.FindChild("Room06").transform.FindChild("BlockWall").gameObject;

    }
	
	// Update is called once per frame
	void Update () {
        // After winning, all input, audio, timer and room updates stop, but the load check below
        // still runs.
        if (win == false)
        {
            //if timmy exists a room collider, find the name, and check if it is currRoom
            //do this until currRoom has been established
            if (currRoom != null)
            {
                checkRoom();
            }

            bool aKey = Input.GetKey(KeyCode.A);
            bool dKey = Input.GetKey(KeyCode.D);
            bool wKey = Input.GetKey(KeyCode.W);
            bool sKey = Input.GetKey(KeyCode.S);

            if ((wKey || aKey || sKey || dKey))
            {
                if (tRun.isPlaying == false)
                {
                    tRun.Play();
                }
            }
            if (!wKey && !aKey && !sKey && !dKey)
            {
                if (tRun.isPlaying == true)
                {
                    tRun.Stop();
                }
            }

            // Footsteps are muted whenever the jump clip is playing, even with keys held.
            if (tJump.isPlaying == true)
            {
                tRun.Stop();
            }
            //wakeUp animation plays
            if (animator.GetCurrentAnimatorStateInfo(0).IsName("WakeUp") == false)
            {

                //turn off time of week visual
                if (GameObject.Find("Canvas").transform.FindChild("WeekDay").gameObject.activeSelf == true)
                {
                    GameObject.Find("Canvas").transform.FindChild("WeekDay").gameObject.SetActive(false);
                }


                //move the player
                Character.KeyboardController.Move(transform);
                animator.SetBool("PressA", aKey);
                animator.SetBool("PressS", sKey);
                animator.SetBool("PressD", dKey);
                animator.SetBool("PressW", wKey);
            }
            //wake up animation, audio plays
            else
            {
                // The yawn plays only once per level.
                if (tYawn.isPlaying == false && Yawned == false)
                {
                    Yawned = true;
                    tYawn.Play();
                }
            }

            //timer ticks down
            timeLeft -= Time.deltaTime;

            //timer setup on GUI
            timeLeftMinutes = (Mathf.Floor(timeLeft / 60)).ToString("0");
            // Example: 59.4 seconds left shows 0:59.
            timeLeftSeconds = (Mathf.Floor(timeLeft % 60)).ToString("00");



            Using = Input.GetKey(KeyCode.E);        //interact with room collider stuff


            //Normal Level
            if (Objective == 1)
            {                     //shoot the goal at the end
                UI_Anim.SetBool("Obj1", true);
            }
            else if (Objective == 2)
            {
                UI_Anim.SetBool("Obj2", true);
            }
            else if (Objective == 3)
            {
                UI_Anim.SetBool("Obj3", true);
            }
            else if (Objective == 4)
            {
                UI_Anim.SetBool("Obj4", true);
                // Repeated every frame while Objective is 4, since it sits inside the objective
                // chain.
                GameObject.Find("Room03Coll").transform.FindChild("Room03").transform.FindChild("Dog_p_1").gameObject.SetActive(false);
            }
            else if (Objective == 5)
            {
                UI_Anim.SetBool("Obj5", true);
            }

            //erases text after textLifetime
            if (Time.time - startTime >= textLifetime)
            {
                // With -1 startTime is not refreshed, so this clears again every frame after
                // expiry.
                setCountText(-1);
                black.gameObject.SetActive(false);
            }

            //reaching the last room with every objective done wins the level
            if (currRoom == "Room06Coll" && Objective == 5)
            {
                // Setting win stops this block from running again, so winDelayStart is recorded
                // only once.
                win = true;

                winDelayStart = Time.time;

                movie.SetActive(true);

                Debug.Log(Time.time - winDelayStart);               
            }
        }

        // winDelayStart is 0 until a win, so the win flag is what guards this; the level loads 7
        // seconds after the movie starts.
        if (Time.time - winDelayStart >= 7 && win == true)
        {
            Application.LoadLevel("timmyAtHighNoon");
        }
        
    }

    //sets room visability
    void checkRoom(){
        foreach(GameObject room in Rooms){
            // Room collider names need at least six characters, matching a child with that prefix.
            string roomName = room.gameObject.name.Substring(0,6);
            if(currRoom == room.gameObject.name){
                room.transform.FindChild(roomName).gameObject.SetActive(true);
            }
            else{
                room.transform.FindChild(roomName).gameObject.SetActive(false);
            }
        }
    }

    //create GUI text on screen
    void OnGUI(){
        // The timer label turns into the missed-bus message once time runs out; time itself keeps
        // counting down.
        if(timeLeft>0)
        {
			myGUIStyle.fontSize = 20;
			myGUIStyle.normal.textColor=Color.white;
			
            GUI.Label(new Rect(Screen.width/2,17,160,50),timeLeftMinutes + ":"+timeLeftSeconds,myGUIStyle);
        }else{
			myGUIStyle.fontSize = 20;
			myGUIStyle.normal.textColor=Color.white;
			
            GUI.Label(new Rect(Screen.width/2,17,160,50),"You Missed The Bus, Timmy...",myGUIStyle);
        }
    }
    
    //timmy text Play, and creates a lifetime for the text
    public void setCountText(int phrase){
        if (phrase == 0)
        {
            countText.text = "Get Dressed First, Timmy!";
            tTimmy.Play();
        }
        else if (phrase == 1)
        {
            countText.text = "Don't Forget To Brush, Timmy!";
            tTimmy.Play();
        }
        else if (phrase == 2)
        {
            countText.text = "Eat Your Breakfast, Timmy!";
            tTimmy.Play();
        }
        else if (phrase == 3)
        {
            countText.text = "Feed The Dog Before You Leave, Timmy!";
            tTimmy.Play();
        }
        else if (phrase == 4)
        {
            countText.text = "Don't Forget Your Backpack, Timmy!";
            tTimmy.Play();
        }
        else if (phrase == 5)
        {
            countText.text = "Press WASD To move, E to Interact/Pickup, And Space To Jump!";
        }
        else
        {
            countText.text = string.Empty;
        }

        if (countText.text != string.Empty)
        {
            startTime = Time.time;
            black.gameObject.SetActive(true);
        }
    }//end of setCountText

}

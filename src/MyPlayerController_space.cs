using UnityEngine;
using UnityEngine.UI; //Text

/// <summary>
/// Player script for the space level: runs the countdown, room visibility, footstep and yawn audio,
/// objective UI flags, reminder text and cereal pickups.
/// </summary>
public class MyPlayerController_space : MonoBehaviour {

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

    public GameObject other;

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

    private int cerealCounter;


    // Use this for initialization
    void Start () {
    // Every room collider must carry the RoomCollider tag and a child named after the first six
    // characters of its own name, or checkRoom fails.
    Rooms = GameObject.FindGameObjectsWithTag("RoomCollider");
    numRooms = Rooms.Length;

    animator = GetComponent<Animator>();
    UI_Anim=GameObject.Find("Ui").GetComponent<Animator>();

    numClothes = 0;
    // Clears the reminder text before the audio array is read; phrase -1 never touches tTimmy, so
    // this call is allowed here.
    setCountText(-1);
    timeLeft = 240;
    Objective = 0;
    textLifetime = 5;

    cerealCounter = 0;

    black.gameObject.SetActive(false);
    // The six AudioSource components on this object must stay in this order: run, jump, yawn,
    // zipper, clothes, Timmy. Fewer than six throws here.
    aud = GetComponents<AudioSource>();
    tRun = aud[0];
    tJump = aud[1];
    tYawn = aud[2];
    tZipper=aud[3];
    tClothes=aud[4];
    tTimmy = aud[5];
    setCountText(5);

    Yawned = false;

    // Cached once because the wall is deactivated later and GameObject.Find cannot locate inactive
    // objects.
    BlockWall=GameObject.Find("Room06Coll").transform.FindChild("Room06").transform.FindChild("BlockWall").gameObject;

    }
	
	// Update is called once per frame
	void Update () {
    //if timmy exists a room collider, find the name, and check if it is currRoom
    //do this until currRoom has been established
    if (currRoom != null){
        // Runs every frame once a room has been entered, so exactly one room child is active at a
        // time.
        checkRoom();
    }

    bool aKey = Input.GetKey(KeyCode.A);
    bool dKey = Input.GetKey(KeyCode.D);
    bool wKey = Input.GetKey(KeyCode.W);
    bool sKey = Input.GetKey(KeyCode.S);

    if((wKey||aKey||sKey||dKey)){
        if(tRun.isPlaying == false){
            tRun.Play();
	    }
    }
    if (!wKey&&!aKey&&!sKey&&!dKey){
        if(tRun.isPlaying == true){
            tRun.Stop();
	    }
    }

    // Jump audio takes priority over footsteps; this runs after the run check, so it wins in the
    // same frame.
    if (tJump.isPlaying == true){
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
    else{
        // Yawned keeps the yawn to one play even if the WakeUp state lasts longer than the clip.
        if (tYawn.isPlaying == false && Yawned == false)
        {
            Yawned = true;
            tYawn.Play();
        }
    }

    //timer ticks down
    timeLeft -= Time.deltaTime;

    //timer setup on GUI
    timeLeftMinutes=(Mathf.Floor(timeLeft / 60)).ToString("0");
    // Seconds use the float remainder, e.g. 125.7 gives 2:05; below zero the values turn negative,
    // but OnGUI stops showing them.
    timeLeftSeconds=(Mathf.Floor(timeLeft%60)).ToString("00");



    Using = Input.GetKey(KeyCode.E);        //interact with room collider stuff


    // Objective flags are only ever set true, so UI steps stay on once reached.
    if(Objective == 1){                     //shoot the goal at the end
        UI_Anim.SetBool("Obj1", true);
    }
    else if(Objective == 2){
        UI_Anim.SetBool("Obj2",true);
    }
    else if(Objective == 3){
        UI_Anim.SetBool("Obj3",true);
    }
    else if(Objective == 4){
        UI_Anim.SetBool("Obj4",true);
        // Searched every frame while Objective is 4; after the dog is deactivated the lookup of
        // its child still works through the active parent.
        GameObject.Find("Room03Coll").transform.FindChild("Room03").transform.FindChild("Dog_p_1").gameObject.SetActive(false);
    }
    else if(Objective == 5){
        UI_Anim.SetBool("Obj5",true);
    }
    
    //erases text after textLifetime
    if(Time.time - startTime >= textLifetime){
        // Runs every frame after the lifetime expires; with -1 it only clears text and never
        // resets startTime.
        setCountText(-1);
        black.gameObject.SetActive(false);
    }
    
    //black wall between jump and door at end goes away
    if (currRoom == "Room06Coll" && Objective == 5)
    {
        // Only hides the wall; in this level the level change comes from touching the alien ship.
        BlockWall.SetActive(false);
    }

    }

    //sets room visability
    void checkRoom(){
        foreach(GameObject room in Rooms){
            // Assumes collider names are at least six characters long, e.g. Room06Coll maps to its
            // child Room06.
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
        // The label is drawn at half the screen width, so its left edge, not its centre, sits in
        // the middle.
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
    
     void OnCollisionEnter(Collision col){
        if (col.gameObject.CompareTag("alienShip")){
            // Loads the next scene immediately, with no win delay or objective check.
            Application.LoadLevel("timmyInSpaceSplash");
        }
        
    }
    
    //cereal pickup (if objective correct)
    void OnTriggerEnter(Collider col){
        //cereal pickup
        if (col.gameObject.CompareTag("cerealPiece") && Objective == 2){
            // Counts only while Objective is 2; the tenth piece moves the objective on to 3.
            cerealCounter++;

            // Hiding the piece stops it from triggering again and being counted twice.
            col.gameObject.SetActive(false);
            
            if (cerealCounter == 10)
            {
                Objective = 3;
            }
        }
            //wrong objective, remind timmy
        else if (col.gameObject.CompareTag("cerealPiece") && Objective != 2){
            // Shows the reminder matching the current objective; Objective 5 shows the controls.
            setCountText(Objective);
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
            countText.text = "Brush your teeth before eating yours food, Timmy!";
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

/*
 * Runs the player each frame: room visibility, WASD movement with footstep and yawn audio, a
 * countdown clock, and the E-key Using flag that interactables read. Interactables raise Objective
 * and call setCountText, and Update answers by setting the matching objective flag on the UI
 * animator. Messages expire after textLifetime seconds. Entering Room06Coll with Objective 5 sets
 * win and shows the movie. Seven seconds later the timmyFightsCrime level loads.
 */
using Character;
using UnityEngine;
using UnityEngine.UI;

public class MyPlayerController : MonoBehaviour {

	private bool win;
	private float winDelayStart;
	private GameObject movie;
	private float startTime;
	private float textLifetime;
	/// <summary>
	/// True only on frames where E is held; the interactables' trigger callbacks read it.
	/// </summary>
	public bool Using;
	/// <summary>
	/// Step index matching setCountText's reminders: 0 dress, 1 brush, 2 eat, 3 feed the dog, 4
	/// backpack, 5 all done.
	/// </summary>
	public int Objective;
	public int numClothes;
	public string currRoom;
	public GameObject[] Rooms;
	private int numRooms;
	private bool Yawned;
	private Animator animator;
	private Animator UI_Anim;
	private AudioSource[] aud;

	public AudioSource tRun;
	public AudioSource tJump;
	public AudioSource tYawn;
	public AudioSource tClothes;
	public AudioSource tZipper;
	public AudioSource tTimmy;
	public Text countText;
	public Image black;
	public Text timeText;
	string timeLeftMinutes;
	string timeLeftSeconds;
	public float timeLeft;
	public Font myFont;
	GameObject BlockWall;
	public GUIStyle myGUIStyle;

	// Use this for initialization
	void Start () {
		win = false;
		Rooms = GameObject.FindGameObjectsWithTag ("RoomCollider");
		numRooms = Rooms.Length;
		animator = GetComponent<Animator> ();
		UI_Anim = GameObject.Find ("Ui").GetComponent<Animator> ();
		numClothes = 0;
		// Clearing first leaves the text empty, so startTime is not stamped by this call.
		setCountText (-1);
		movie = GameObject.Find ("Canvas").transform.FindChild ("Movie").gameObject;
		timeLeft = 240;

		Objective = 0;
		textLifetime = 5.0f;
		black.gameObject.SetActive (false);
		// Start needs at least six AudioSources on this object. Their component order decides
		// which is run, jump, yawn, zipper, clothes and voice.
		aud = GetComponents<AudioSource> ();
		tRun = aud [0];
		tJump = aud [1];
		tYawn = aud [2];
		tZipper = aud [3];
		tClothes = aud [4];
		tTimmy = aud [5];
		// Shows the controls help. Because the text is non-empty, startTime is stamped and the
		// black panel shows, so the help disappears after 5 seconds.
		setCountText (5);
		Yawned = false;
		BlockWall = GameObject.Find ("Room06Coll").transform.FindChild ("Room06/BlockWall").gameObject;
	}

	// Update is called once per frame
	void Update () {
		if (!win) {
			// checkRoom is skipped while currRoom is null.
			if (currRoom != null) {
				checkRoom ();
			}

			bool aKey = Input.GetKey (KeyCode.A);
		
		
		bool dKey = Input.GetKey (KeyCode.D);
		
		
		bool wKey = Input.GetKey (KeyCode.W);
		
		bool sKey = Input.GetKey (KeyCode.S);
		if (wKey || aKey || sKey || dKey) {
				if (!tRun.isPlaying) {
					tRun.Play ();	

				}
			}
			if (!wKey && !aKey && !sKey && !dKey) {
				if (tRun.isPlaying) {
					tRun.Stop ();	
				}
			}

			// A playing jump sound silences the footsteps; they restart on a later frame if
			// movement keys are still held.
			if (tJump.isPlaying) {
				tRun.Stop ();
			}

		// While layer 0 is in the WakeUp state, movement and the key parameters stay frozen. The
		// Yawned flag lets the yawn play only once.
		if (!animator.GetCurrentAnimatorStateInfo (0).IsName ("WakeUp")) {
			if( GameObject.Find ("Canvas").transform.FindChild ("WeekDay").gameObject.activeSelf){
				GameObject.Find ("Canvas").transform.FindChild ("WeekDay").gameObject.SetActive (false);
			}
			KeyboardController.Move (transform);
		
		
		
		animator.SetBool ("PressA", aKey);
		animator.SetBool ("PressS", sKey);
		animator.SetBool ("PressD", dKey);
		animator.SetBool ("PressW", wKey);
		}else if (!tYawn.isPlaying && !Yawned) {
			Yawned = true;	
			tYawn.Play ();
		}
			timeLeft -= Time.deltaTime;
		// Example: timeLeft 125.4 gives minutes "2" and seconds Floor(5.4) = "05", so the label
		// reads 2:05. The starting 240 shows 4:00.
		timeLeftMinutes = Mathf.Floor(timeLeft / 60).ToString("0");
		timeLeftSeconds = Mathf.Floor(timeLeft % 60).ToString("00");

			Using = Input.GetKey (KeyCode.E);
			// Flags are only ever set true, so earlier objective flags stay on. At Objective 4 the
			// Room03 dog is also hidden on every frame.
			if (Objective ==1 ) {
			
			UI_Anim.SetBool("Obj1", true);
			
		} else if (Objective == 2) {
			UI_Anim.SetBool("Obj2", true);
			
		} else if (Objective == 3) {
			UI_Anim.SetBool("Obj3", true);
			
		}else if (Objective == 4) {
			UI_Anim.SetBool("Obj4", true);
				GameObject.Find ("Room03Coll").transform.FindChild ("Room03/Dog_p_1").gameObject.SetActive (false);
		}else if (Objective == 5) {
			UI_Anim.SetBool("Obj5", true);
		}
			// Once textLifetime has passed since the last non-empty message, the text and black
			// panel are cleared. setCountText(-1) leaves startTime unchanged, so this repeats
			// until a new message arrives.
			if (Time.time - startTime >=textLifetime) {
				setCountText (-1);
				black.gameObject.SetActive (false);
			}
			if(currRoom == "Room06Coll" && Objective == 5){
				win = true;
				// Recorded once, because after win is set this whole block is skipped. The log
				// therefore prints 0.
				winDelayStart = Time.time;
				movie.SetActive(true);
				Debug.Log(Time.time - winDelayStart);
			}
		}
		// This check sits outside the !win block, so it keeps running after the win. It loads the
		// next level 7 seconds after winDelayStart.
		if (Time.time - winDelayStart >= 7 && win){
			Application.LoadLevel("timmyFightsCrime");

		}
	}	

	/// <summary>
	/// Each RoomCollider's name starts with a six-character prefix naming its visual child, for
	/// example Room03Coll and Room03. Only the current room's child stays active. A name shorter
	/// than six characters makes Substring throw.
	/// </summary>
	void checkRoom(){
		foreach (GameObject room in Rooms) {
			string prefix = room.gameObject.name.Substring (0, 6);
			if(currRoom == room.gameObject.name){
				room.transform.FindChild(prefix).gameObject.SetActive(true);
			}else{
				room.transform.FindChild(prefix).gameObject.SetActive(false);
			}
		}
	}

	void OnGUI()
	{ 
		if (timeLeft > 0) {
			myGUIStyle.fontSize = 20;
			myGUIStyle.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width  /2, 17, 160, 50), timeLeftMinutes + ":" + timeLeftSeconds,myGUIStyle);
		} else {
			myGUIStyle.fontSize = 20;
			myGUIStyle.normal.textColor = Color.white;
			GUI.Label(new Rect(Screen.width  /2, 17, 160, 50), "You Missed The Bus, Timmy...",myGUIStyle);
		}
	
		
	}
	
	/// <summary>
	/// Phrases 0 to 4 are step reminders and play the voice clip. Phrase 5 is silent help text, and
	/// any other value clears the text. Any non-empty text restarts the 5-second timer and shows
	/// the black backdrop.
	/// </summary>
	public void setCountText(int phrase){
		if (phrase == 0) {
			countText.text = "Get Dressed First, Timmy!";
			tTimmy.Play();
		}else if (phrase == 1) {
			countText.text = "Don't Forget To Brush, Timmy!";
			tTimmy.Play();
		}
		else if (phrase == 2) {
			countText.text = "Eat Your Breakfast, Timmy!";
			tTimmy.Play();
		}
		else if (phrase == 3) {
			countText.text = "Feed The Dog Before You Leave, Timmy!";
			tTimmy.Play();
		}
		else if (phrase == 4) {
			countText.text = "Don't Forget Your Backpack, Timmy!";
			tTimmy.Play();
		}else if (phrase == 5) {
			countText.text = "Press WASD To move, E to Interact/Pickup, And Space To Jump!";
		}else{
			countText.text = string.Empty;
		}
		
		if (countText.text != string.Empty) {
			startTime = Time.time;
			black.gameObject.SetActive (true);
			
		}
		
	}
}

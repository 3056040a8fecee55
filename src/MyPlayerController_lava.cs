/*
 * Player controller for the lava level, run frame by frame. It shows only the current room, moves
 * the character with WASD, drives footstep and yawn audio, counts down the clock, and publishes
 * the E key as Using for interactables. Interactables raise Objective and call setCountText, and
 * Update mirrors Objective onto the UI animator's objective flags. Reaching Room06Coll with
 * Objective 5 sets win and plays the movie, and seven seconds later the transition level loads.
 */
using Character;
using UnityEngine;
using UnityEngine.UI;

public class MyPlayerController_lava : MonoBehaviour {

	private bool win;
	private float winDelayStart;
	private GameObject movie;
	private float startTime;
	private float textLifetime;
	/// <summary>
	/// Refreshed every frame from the E key, so interactables see it as true only while E is held.
	/// </summary>
	public bool Using;
	/// <summary>
	/// Steps 0 to 5, in the order of the setCountText reminders: dress, brush, eat, feed the dog,
	/// backpack, then done.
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
		Rooms = GameObject.FindGameObjectsWithTag ("RoomCollider");
		numRooms = Rooms.Length;
		animator = GetComponent<Animator> ();
		UI_Anim = GameObject.Find ("Ui").GetComponent<Animator> ();
		movie = GameObject.Find ("Canvas").transform.FindChild ("Movie").gameObject;
		numClothes = 0;
		// With empty text, this call neither stamps startTime nor shows the panel.
		setCountText (-1);
		timeLeft = 240;
		
		Objective = 0;
		textLifetime = 5.0f;
		black.gameObject.SetActive (false);
		// Six AudioSources on this object are required, and their component order fixes their
		// roles. Fewer than six makes the indexing throw.
		aud = GetComponents<AudioSource> ();
		tRun = aud [0];
		tJump = aud [1];
		tYawn = aud [2];
		tZipper = aud [3];
		tClothes = aud [4];
		tTimmy = aud [5];
		// The help text is non-empty, so it stamps startTime and stays for textLifetime, 5
		// seconds.
		setCountText (5);
		Yawned = false;
		BlockWall = GameObject.Find ("Room06Coll").transform.FindChild ("Room06/BlockWall").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if (!win) {
			if (currRoom != null) {
				checkRoom ();
			}
			
			bool aKey = Input.GetKey (KeyCode.A);
			
			
			
			bool dKey = Input.GetKey (KeyCode.D);
			
			
			
			bool wKey = Input.GetKey (KeyCode.W);
			
			bool sKey = Input.GetKey (KeyCode.S);
			// Footsteps loop while any movement key is held and stop once all four are released.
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
			
			// The jump sound takes priority over footsteps for each frame it plays.
			if (tJump.isPlaying) {
				tRun.Stop ();
			}
			
			// Input is ignored during the WakeUp animation. The first frame the yawn clip is idle
			// there, it plays once, and Yawned keeps it from replaying. Leaving WakeUp also hides
			// the WeekDay overlay.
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
			// Example: timeLeft 59.7 gives "0" and "59", so the label reads 0:59. Once timeLeft
			// goes negative, OnGUI switches to the missed-bus text instead.
			timeLeftMinutes = Mathf.Floor(timeLeft / 60).ToString("0");
			timeLeftSeconds = Mathf.Floor(timeLeft % 60).ToString("00");
			
			Using = Input.GetKey (KeyCode.E);
			// Only the flag for the current Objective is set true, and none are reset, so the UI
			// keeps all reached flags. Objective 4 also hides Room03's Dog_p_1.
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
			// The current message is dropped once 5 seconds have passed since the last non-empty
			// setCountText call.
			if (Time.time - startTime >=textLifetime) {
				setCountText (-1);
				black.gameObject.SetActive (false);
			}
			if(currRoom == "Room06Coll" && Objective == 5){
				win = true;
				// Stamped on the single frame win turns true; the log prints 0 because both times
				// are equal.
				winDelayStart = Time.time;
				movie.SetActive(true);
				Debug.Log(Time.time - winDelayStart);
			}
		}
		// This is outside the !win block, so it still runs after the win. The level changes once 7
		// seconds have passed since winDelayStart.
		if (Time.time - winDelayStart >= 7 && win){
			Application.LoadLevel("transition");
			
		}
		
	}	
	
	/// <summary>
	/// Derives each room's visual child from the first six characters of its collider's name, for
	/// example Room06Coll and Room06. It activates only the one matching currRoom.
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
	/// Phrases 0 to 4 set a reminder and play tTimmy. Phrase 5 sets the help line without sound,
	/// and other values clear the text. Non-empty text restarts the message timer and shows the
	/// black panel.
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

/*
 * Runs one gameplay scene. Start loads ad interstitials, sounds and textures, keeps only the
 * chosen car active, builds a GameTimer from a template object, wires dialog and button events to
 * the handlers below, and resets the static flags. The pause, resume, restart, next and main-menu
 * handlers change those flags, Time.timeScale, the timer and which dialog objects are shown, and
 * most of them end in a scene load. GameTimer reports time-up by sending 2 to
 * SetGameOverWithCrash, which saves the play time and shows the result dialog. Update handles
 * Escape, raycast clicks on 3D buttons and the sound toggle.
 */
using System;
using System.Collections;
using UnityEngine;
public class GamePlayScript : MonoBehaviour
{
	

	public GameGUI gameGUI;
	/// <summary>
	/// Name of the car GameObject to keep active, read from the "selected_car" preference in Start.
	/// </summary>
	private string activeCar;
	private Sprite soundButtonSprite1;

	public   GameObject OverMM;
		public   GameObject OverNX;
		public   GameObject OverRS;
	public   GameObject timeupRS;
		public   GameObject timeupMM;
   public   GameObject timergui;
   private Sprite soundButtonSprite2;
	public  static int life=5;
	private GameTimer gameTimer;

	private GameObject prefab_timer;
	private GameObject prefab_game_timer;
    public   GameObject pausedalog;
	public   GameObject dialougebuttons;

    private GUISkin skin_font;
	
	 public GameObject pause_sprite;
	public GameObject timesupdialouge;

	 private int totalCars = 5;
	 /// <summary>
	 /// These statics are read directly by GameTimer and keep their values across scene loads,
	 /// which is why ResetGame clears them at the end of each Start.
	 /// </summary>
	 public static bool isGameOver;
	 public static bool isGamePaused;
	 public static bool isCrashed;

	private GameObject selectedCar;

	public GameObject gameoverD;

	private SmoothFollow smoothFollowScript;



	private int totalcash;
	private int totalcoins;
	private int highscore;
	private int level;
	private bool isGameStarted;

	

	private GamePauseDialog pauseDialog;
	private GameOverDialog gameOverDialog;
	private ConfirmationExitDialog exitDialog;
	private ConfirmationRestartDialog restartDialog;
	private control_help help;
	private Dailogesbutton pausedalogscript;

	public Boolean gamegui=true;
    public Boolean font=true;
	private bool dialoguecheck=true;
	private Rotation rotate;

	public Sprite permannet;


	private SpritesheetAnimation lifebar;
	



	private Texture2D bg_transparent;

	public GameObject loading;
	public GameObject  Licence;
    public  GameObject Ok;
	 private Camera hcamera;

	RaycastHit hit;
	 RaycastHit hit1;
	private int count;

	public GameObject MapCamera;
	/// <summary>
	/// Set just before the pause menu loads scene 0; because it is static, it can still be read
	/// after that load.
	/// </summary>
	public static bool frompause;
	//********************************
	// SOUNDS
	//********************************
	private AudioClip sound_ignition;
	private AudioClip sound_win;
	private AudioClip sound_fail;
	private AudioClip sound_star;
	private AudioClip sound_touch;
	private AudioClip sound_crash;
	private AudioClip sound_coinMixer;
	private int formula;
	/// <summary>
	/// Twenty-entry per-level tables, filled in Start.
	/// </summary>
	private int[] Level_BestTime;
	private int[] Level_WorstTime;
	private int[] CoinDelay_Array;
	private Texture2D levelName;

	private GameObject coin;
	private CoinScript coinScript;
	private GameObject label;
	public GameObject resume;
	public GameObject mainmenu;
	public GameObject restart;
	public GameObject gameplaySound;
	public GameObject soundButton;
	/// <summary>
	/// Tracks the sound button state; Update flips it on each click of soundButton.
	/// </summary>
	private bool soundOff;
	private AudioSource mainsource;
	private AudioSource BackGroundMusic;
	public AudioClip backGroundmusic;

	/// <summary>
	/// Clears the static flags and restores Time.timeScale to 1, since a previous scene may have
	/// left it at 0 through pause or Waitforme.
	/// </summary>
	void ResetGame()
	{
		isGameOver = false;
		isGamePaused = false;
		isCrashed = false;
		Time.timeScale = 1.0f;
		
		totalcash=PlayerPrefs.GetInt("cash",0);
		// Runs only when "MaxEarning" is not 2. Start then sets isGameStarted back to true under
		// the same condition, so in that mode it ends true.
		if(PlayerPrefs.GetInt("MaxEarning")!=2)
		{
			isGameStarted=false;
		}
	}
	// Use this for initialization

	void Start()
	{
		// Each interstitial is loaded up front; the pause, pause-return and game-end handlers load
		// it again right before showing it.
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locinterstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn,MoPubAds._locinterstitialOnPauseReturn);
		MoPubAds.loadAd(MoPubAds._interstitialOnPause,MoPubAds._locinterstitialOnPause);
		MoPubAds.hideBanner(true);
		isGameOver = false;
		isGamePaused = false;
		MapCamera = GameObject.Find("MapCamera");
		
		soundButtonSprite2=Resources.Load<Sprite>("Main Menu/sound2");
		soundButtonSprite1=Resources.Load<Sprite>("Main Menu/sound1");
		 // One field is reused for all three buttons; what matters is the subscriptions, and the
		 // field is left holding the restart button's component.
		 pausedalogscript = resume.GetComponent<Dailogesbutton>();
        pausedalogscript.Touch_down_click += Button_Resume_OnClick;
        pausedalogscript = mainmenu.GetComponent<Dailogesbutton>();
        pausedalogscript.Touch_down_click += Button_MainMenu_OnClick;
        
		pausedalogscript = restart.GetComponent<Dailogesbutton>();
        pausedalogscript.Touch_down_click += Button_Restart_OnClick;
        
		
		// Update casts every click ray through this camera. If several cameras are named
		// "hcamera", the last one in the list is kept.
		for(int i=0; i<Camera.allCameras.Length; i++)
			if(Camera.allCameras[i].name=="hcamera")
				hcamera=Camera.allCameras[i];
		
		
		
		level = Application.loadedLevel;


		Level_BestTime=new int[20]{17,19,24,23,18,25,25,20,26,35,32,40,30,40,50,43,35,28,54,36 };
		Level_WorstTime=new int[20]{30,30,30,120,60,30,50,50,55,35,50,50,60,120,120,120,60,60,120,120 };
		CoinDelay_Array=new int[20]{10,10,10,10,10,17,20,17,18,15,23,21,20,21,30,35,18,20,27,27};
		// The name texture is indexed by scene index minus 3, so scene 5 loads "Names/l2".
		levelName = (Texture2D)Resources.Load("Names/l"+(level-3), typeof(Texture2D));
		
		// With no saved choice, car1 (always owned) is the selected car.
		activeCar=PlayerPrefs.GetString("selected_car","car1");
		
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
		PlayerPrefs.SetFloat("gametime",2000.0f);	
		//********************************
		// SOUND LOAD
		//********************************
		sound_ignition = (AudioClip)Resources.Load("Sounds/car1", typeof(AudioClip));
		sound_win = (AudioClip)Resources.Load("Sounds/win", typeof(AudioClip));
		sound_fail = (AudioClip)Resources.Load("Sounds/fail", typeof(AudioClip));
		sound_star = (AudioClip)Resources.Load("Sounds/star", typeof(AudioClip));
		sound_touch = (AudioClip)Resources.Load("Sounds/click", typeof(AudioClip));
		sound_crash = (AudioClip)Resources.Load("Sounds/crash", typeof(AudioClip));
		sound_coinMixer = (AudioClip)Resources.Load("Sounds/coins_mixdown5", typeof(AudioClip));
		//********************************
		

		
		
		GameObject[] cars = GameObject.FindGameObjectsWithTag("Cars");
		// GameObject.Find cannot see inactive objects, so the chosen car is looked up while it is
		// still active, and every other tagged car is turned off.
		foreach (GameObject car in cars)
		{
			if(car.name == activeCar)
			{
				selectedCar = GameObject.Find(activeCar);
			}
			else car.SetActive(false);
		}
		
		
		selectedCar.SetActive(true);
		
		// Looping music source added at runtime; the sound toggle in Update swaps its clip.
		BackGroundMusic = gameObject.AddComponent<AudioSource>();
		BackGroundMusic.clip = backGroundmusic;
		BackGroundMusic.loop = true;
		BackGroundMusic.playOnAwake = true;
		BackGroundMusic.rolloffMode=AudioRolloffMode.Linear;
		audio.Play();

		
		
		totalcash=PlayerPrefs.GetInt("score",0);	
		PlayerPrefs.SetInt("car1",1);
		//*********************************
		//    GAME TIMER
		//********************************
		prefab_game_timer = new GameObject("GameTimer");
		prefab_game_timer.AddComponent("GameTimer");
		
		// The "FreeMode" scene gets no timer, so gameTimer stays null there.
		if(Application.loadedLevelName != "FreeMode")
		{
			gameTimer = CreateGameTimer(500);
			gameTimer.StartTime();
		}
		
		// Deactivating the template keeps its own OnGUI and Toggle from running, so only the clone
		// can trigger time-up.
		prefab_game_timer.SetActive(false);		
		
		gameGUI = new GameGUI();
		help = new control_help ();
		help.button_k+=new control_help.OnClickEvent(button_k);
		

		gameGUI.MainMenu_Button_Pause_OnClick += MainMenu_Button_Pause_OnClick;

		gameOverDialog = new GameOverDialog ();
		gameOverDialog.Button_Restart_OnClick += new GameOverDialog.OnClickEvent (Button_Restart_OnClick);
		gameOverDialog.Button_MainMenu_OnClick += new GameOverDialog.OnClickEvent (Button_MainMenu_OnClick);
		gameOverDialog.Button_Next_OnClick += new GameOverDialog.OnClickEvent (Button_Next_OnClick);
		gameOverDialog.leaderboard += new Action(() => leader_board_submit_score());
		
		
		exitDialog = new ConfirmationExitDialog ();
		exitDialog.Exit_Button_Yes_OnClick += new ConfirmationExitDialog.OnClickEvent (Exit_Button_Yes_OnClick);
		exitDialog.Exit_Button_No_OnClick += new ConfirmationExitDialog.OnClickEvent (Exit_Button_No_OnClick);
		
		
		restartDialog = new ConfirmationRestartDialog ();
		restartDialog.Restart_Button_Yes_OnClick += new ConfirmationRestartDialog.OnClickEvent (Restart_Button_Yes_OnClick);
		restartDialog.Restart_Button_No_OnClick += new ConfirmationRestartDialog.OnClickEvent (Restart_Button_No_OnClick);
		
		gameObject.AddComponent("SpritesheetAnimation");
		lifebar = (SpritesheetAnimation)gameObject.GetComponent ("SpritesheetAnimation");
		lifebar.SetActive (false);
		
		bg_transparent = (Texture2D)Resources.Load("bg_transparent" , typeof(Texture2D));
		

		skin_font = (GUISkin)Resources.Load("GUISkins/Game Play/Button_Menu", typeof(GUISkin));
		// Runs after the read of "score" above, so totalcash ends up holding the "cash"
		// preference.
		ResetGame();


		
		
		// GameTimer finds this object by the "GamePlay" tag to send SetGameOverWithCrash.
		tag = "GamePlay";

		LoadHintDialog ();
		
		//***********************
		//Font size
		//***********************
		skin_font.label.fontSize = (int)Utils.getY (25);
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			isGameStarted=true;
		}

	}
	void button_k()
	{
	}



	void leader_board_submit_score()
	{
		Play_ButtonClickSound();
	}
	
	/// <summary>
	/// Both branches load the next scene by build index; scene 4 also shows the Licence object and
	/// hides the GUI labels first.
	/// </summary>
	void Button_Next_OnClick()
	{
		
		 loading.SetActive(true);
		Play_ButtonClickSound();
		gameOverDialog.Hide ();
		if(Application.loadedLevel==4)
		{
			Licence.SetActive(true);
			gamegui=false;
			font=false;
			rotate.stopsteer=false;
			
			Application.LoadLevel (Application.loadedLevel + 1);
		}
		else
		{
			loadCarUnlockDialog ();
			
			Application.LoadLevel (Application.loadedLevel + 1);
		}
		
		
		
	}
	
	void Button_Restart_OnClick()
	{Play_ButtonClickSound();
		
		// After game over, a restart pauses the timer (unless "MaxEarning" is 2) and reloads the
		// current scene.
		if (isGameOver) {
			
			
			 loading.SetActive(true);
			gameOverDialog.Hide ();
			if(PlayerPrefs.GetInt("MaxEarning")!=2)
			{
				gameTimer.Pause ();
			}
			
			StopGameObjects (false);
			
			Application.LoadLevel (Application.loadedLevel);
		} else
		{
			
			// During play the restart shows the pause interstitial, hides the pause dialog and
			// reloads the current scene straight away.
			MoPubAds.loadAd(MoPubAds._interstitialOnPause,MoPubAds._locinterstitialOnPause);
			MoPubAds.showAd(MoPubAds._interstitialOnPause,MoPubAds._locinterstitialOnPause);
			
			dialoguecheck=false;
			
			Debug.Log("pause restart clicked");
			restartDialog.Show ();
              pausedalog.SetActive(false);
			Application.LoadLevel(Application.loadedLevel);
		}
	}
	
	/// <summary>
	/// Restores the GUI flags and reloads the current scene.
	/// </summary>
	void Restart_Button_Yes_OnClick()
	{
		gamegui = true;
		font=true;
		rotate.stopsteer = true;
		
		
		Play_ButtonClickSound();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	/// <summary>
	/// Returns from the restart confirmation to the pause dialog.
	/// </summary>
	void Restart_Button_No_OnClick()
	{Play_ButtonClickSound();
		restartDialog.Hide ();
		dialoguecheck = true;
		pausedalog.SetActive(true);
		
	}
	
	void Button_MainMenu_OnClick()
	{
		
		Play_ButtonClickSound();
		if (isGameOver) {
			// A stored -1 stops the "rateus" counter; any other value is incremented, so 2 becomes
			// 3.
			if(PlayerPrefs.GetInt ("rateus", 0)!=-1)
			{
				PlayerPrefs.SetInt ("rateus",PlayerPrefs.GetInt ("rateus", 0)+1);
			}
			PlayerPrefs.SetInt ("ad_flag", 2);
			PlayerPrefs.Save();
			
		}
		else
		{
			// From the pause menu: shows the pause-return interstitial, marks frompause and loads
			// scene 0.
			MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn,MoPubAds._locinterstitialOnPauseReturn);
			MoPubAds.showAd(MoPubAds._interstitialOnPauseReturn,MoPubAds._locinterstitialOnPauseReturn);
			
			
			frompause=true;
			Application.LoadLevel(0);
			dialoguecheck = false;
			exitDialog.Show ();
			Debug.Log("write ads here will be here");
			gamegui = false;
			
			pausedalog.SetActive(false);
		}
		Application.LoadLevel(0);
		
	}
	
	/// <summary>
	/// Undoes MainMenu_Button_Pause_OnClick step by step: timeScale back to 1, the timer GUI and
	/// map camera shown again, then the game timer is resumed.
	/// </summary>
	void Button_Resume_OnClick()
	{
		gamegui = true;
		font=true;
		Play_ButtonClickSound();
		
		pausedalog.SetActive(false);
		Time.timeScale = 1.0f;
		
		isGamePaused = false;
		timergui.SetActive (true);
		MapCamera.SetActive(true);
		
		ResumeGame ();
		
		
		
	}

	void MainMenu_Button_Pause_OnClick()
	{
		gamegui = false;
		font=false;
		pausedalog.SetActive (true);
		MapCamera.SetActive(false);
		// A timeScale of 0 freezes physics and scaled time while the pause dialog is open.
		Time.timeScale = 0.0f;
		
		timergui.SetActive (false);
		
		isGamePaused = true;
		PauseGame ();
		
		
		
		
	}
	
	
	/// <summary>
	/// Same "rateus" and "ad_flag" bookkeeping as the game-over main-menu path, then scene 0 is
	/// loaded.
	/// </summary>
	void Exit_Button_Yes_OnClick()
	{
		Play_ButtonClickSound();
		
		if (PlayerPrefs.GetInt ("rateus", 0) != -1) {
			PlayerPrefs.SetInt ("rateus",PlayerPrefs.GetInt ("rateus", 0)+1);
		}
		PlayerPrefs.SetInt ("ad_flag", 2);
		PlayerPrefs.Save();
		Application.LoadLevel(0);
	}
	
	void Exit_Button_No_OnClick()
	{
		dialoguecheck=true;
		
		Play_ButtonClickSound();
		exitDialog.Hide ();
		pausedalog.SetActive(true);
	}
	
	/// <summary>
	/// The timer is touched only when "MaxEarning" is not 2, the same condition used in Start and
	/// SetGameOverWithCrash.
	/// </summary>
	void PauseGame()
	{
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			gameTimer.Pause ();
		}
		StopGameObjects (true);
	}
	
	void ResumeGame()
	{
		if(PlayerPrefs.GetInt("MaxEarning") != 2)
		{
			gameTimer.Resume();
		}
		
		StopGameObjects (false);
	}
	
	
	
	public void StopGameObjects(bool stop)
	{
	}
	
	
	void RateUs_Button_Sure_OnClick()
	{
		Play_ButtonClickSound();
	}
	
	void Button_Continue_OnClick()
	{
		Play_ButtonClickSound();
	}
	
	/// <summary>
	/// Restarts the timer from zero only while the "passengers" preference is non-zero.
	/// </summary>
	public void RestartPassengerTime()
	{
		
		if(PlayerPrefs.GetInt("passengers")!=0)
		{
			gameTimer.reset();
			gameTimer.StartTime();
			
		}
		
	}
	
	
	
	
	/// <summary>
	/// Takes 1 for the win path and 2 for the fail path; GameTimer sends 2 when time runs out.
	/// </summary>
	public void SetGameOverWithCrash(int val)
	{
		int gameSeconds;
		// Uses the game timer's elapsed seconds, or Time.time when "MaxEarning" is 2.
		if(PlayerPrefs.GetInt("MaxEarning")!=2)
		{
		 gameSeconds= gameTimer.GetElapsedTime();
		}
		else
		{
			gameSeconds=(int)Time.time;
		}
		
		
		// For example, 125 seconds saves "125 sec", mm 2 and ss 5.
		PlayerPrefs.SetString("time", gameSeconds + " sec"  );
		PlayerPrefs.SetInt("mm",   gameSeconds/60);
		PlayerPrefs.SetInt("ss",   gameSeconds%60);
		
		Handheld.Vibrate ();
		
		if (val == 1)
		{
			Debug.Log("here");
			StopGameObjects (true);
			isGameOver = true;
			isGamePaused = true;
			isCrashed = false;
			isGameOver = true;
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locinterstitialOnGpEndId);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locinterstitialOnGpEndId);
			
			if(PlayerPrefs.GetInt("MaxEarning")!=2)
			{
				gameTimer.Pause();
			}
			// Win path: plays the win sound, shows gameoverD and hides the pause button.
			audio.PlayOneShot(sound_win);
			
			gameoverD.SetActive (true);

			pause_sprite.SetActive(false);
			// In scenes 13 and 3, the third child of gameoverD is hidden.
			if(Application.loadedLevel==13||Application.loadedLevel==3)
			{
				gameoverD.transform.GetChild(2).gameObject.SetActive(false);
				
			}
			
			gameOverDialog.Show (val);
			
			MapCamera.SetActive(false);
			timergui.SetActive (false);
			// Unlocks the next level: in scene 5 with "levels" at 2 the value becomes 3, and a
			// value of 3 or more is left unchanged.
			if (PlayerPrefs.GetInt ("levels") <= Application.loadedLevel - 3) {
				PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels") + 1);
			}
		}
		else if(val == 2)
		{
			// Fail path: plays the fail sound and shows the time-up dialog with its buttons.
			isCrashed = true;
			isGameOver = true;
			gameTimer.Pause();
			isGameOver = true;
			audio.PlayOneShot(sound_fail);
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locinterstitialOnGpEndId);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locinterstitialOnGpEndId);
			
			
			
			
			timesupdialouge.SetActive(true);
			dialougebuttons.SetActive(true);
			
			isGamePaused = true;
			StopGameObjects (true);
			gameOverDialog.Show (val);
			MapCamera.SetActive(false);
			timergui.SetActive (false);
			
		}
		
		
		
	}
	
	void Update()
	{
		// While the game is over, the coroutine sets timeScale to 0 two seconds after it starts,
		// freezing the scene behind the dialog.
		if (isGameOver) {
			StartCoroutine (Waitforme(2));
		
		}
		if(!isGameOver)
		{
			if (Input.GetKeyDown (KeyCode.Escape)) {
				MainMenu_Button_Pause_OnClick ();
			}
		}
		// Check if mouse is intersecting any 3D Collider and the left mouse button is clicked
		Ray ray = hcamera.ScreenPointToRay(Input.mousePosition);
		// Clicks on the 3D result buttons: the main-menu ones load scene 0, restart reloads the
		// scene, next loads the following index, and Ok does the same only in scene 4.
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			if(hit.collider.gameObject == Ok && Application.loadedLevel==4)
			{
				Play_ButtonClickSound ();
				
				Application.LoadLevel (Application.loadedLevel + 1);
			}
			if(hit.collider.gameObject == OverMM || hit.collider.gameObject == timeupMM)
			{
				Debug.Log ("paused1");
				Application.LoadLevel (0);
			}
			if(hit.collider.gameObject == OverRS || hit.collider.gameObject == timeupRS)
			{
				Debug.Log ("paused");
				Application.LoadLevel(Application.loadedLevel);
			}
			if(hit.collider.gameObject == OverNX)
			{
				Debug.Log ("paused");
				Application.LoadLevel(Application.loadedLevel+1);
			}
		}
		
		// A click on the pause sprite opens the pause dialog through the same handler as Escape.
		Ray ray1 = hcamera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray1, out hit))
		{
			
			if(hit.collider.gameObject == pause_sprite && Input.GetMouseButtonDown(0))
			{
				Debug.DrawLine (transform.position, hit.point, Color.red);
				Debug.Log("i am clicked");
				
				MainMenu_Button_Pause_OnClick();
			}
		}
		
		
		
		// The sound button alternates between removing the music clip and restoring it with
		// audio.Play, swapping its sprite to match soundOff.
		if(Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
		{
			if (hit.collider.gameObject == soundButton) {
				if (soundOff == false) {
					
					
					BackGroundMusic.clip=null;
					soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite2;
					
					soundOff=true;
					
				}
				else
				{
					BackGroundMusic.clip=backGroundmusic;
					audio.Play();
					soundOff=false;
					
					
					soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite1;
				}
				
			}
		}
		
	}
	
	
	
	
	
	/// <summary>
	/// Clones the inactive template; SetTimeDuration needs the textures that Awake loaded on the
	/// template.
	/// </summary>
	private GameTimer CreateGameTimer(int duration)
	{
		GameObject timerObject = (GameObject) Instantiate(prefab_game_timer, Vector3.zero, Quaternion.identity);
		GameTimer timer = (GameTimer) timerObject.GetComponent ("GameTimer");
		timer.SetTimeDuration (duration);
		return timer;
	}
	
	
	/// <summary>
	/// Scene 3 draws no labels. After game over only the "rupees" value is shown; during play the
	/// "rupees" and "passengers" values are shown while font is true.
	/// </summary>
	void OnGUI()
	{
		GUI.skin=skin_font;
		GUI.skin.label.fontSize=50;

		if (Application.loadedLevel != 3) {
			
			
			if (isGameOver) {

				GUI.skin.label.normal.textColor = Color.white;
				GUI.Label (new Rect (Utils.getX (340), Utils.getY (210), 200f, 100f), "" + PlayerPrefs.GetInt ("rupees"));
			} else {
				GUI.skin = skin_font;
				if(font)
				{
					GUI.Label (new Rect (Utils.getX (670), Utils.getY (160), 200f, 100f), "" + PlayerPrefs.GetInt ("rupees"));
					GUI.Label (new Rect (Utils.getX (690), Utils.getY (190), 200f, 100f), "" + PlayerPrefs.GetInt ("passengers"));
					
				}
			}
		}
		// GameTimer draws at depth 2, and Unity draws lower depths on top, so these labels sit
		// above the timer's.
		GUI.depth = 1;
	}
	
	
	
	//*********************************************************************
	//dialog unlock new car
	//*********************************************************************
	
	private int showUnlockDialog = 0;

	private bool showHintDialog = false;
	
	private Texture2D texture_dialog_carUnlock;
	private Texture2D texture_dialog_carHint;
	private Texture2D texture_Bike;
	
	private Texture2D texture_dialog_sureUnlock;
	private Texture2D texture_dialog_useit;
	
	private GUISkin button_Ok, button_Dismiss, button_UnlockIt, button_GetIt, button_UseIt, button_Later;
	
	private GUISkin skin_font_hint;
	
	private int unlockedCash, unlockedCoins;
	private string unlockedName;
	private UnlockCarDialog unlockCarDialog;
	
	void LoadHintDialog()
	{
	}
	
	void loadCarUnlockDialog()
	{
	}
	
	public void UnlockCar_Yes_OnClick()
	{	
	}
	
	/// <summary>
	/// Hides the unlock dialog and plays the click sound.
	/// </summary>
	public void UnlockCar_No_OnClick()
	{
		unlockCarDialog.Hide ();
		
		
		Play_ButtonClickSound ();
	}
	
	void GUI_CarUnlock()
	{
	}
	
	/// <summary>
	/// Every button handler plays its click through this one-shot on the object's audio source.
	/// </summary>
	void Play_ButtonClickSound() {
		audio.PlayOneShot(sound_touch);
		
	}
	IEnumerator waitForDialog(float seconds)
	{
		yield return new WaitForSeconds (seconds);
	}
	IEnumerator Waitforme(float seconds)
	{
		yield return new WaitForSeconds (seconds);
		Time.timeScale=0.0f;
		
	}

}

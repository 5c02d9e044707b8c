/*
 * Runs the main menu. Start preloads interstitial ads and a banner, builds the Android exit
 * dialog, and sets up menu audio, the rate-us dialog and the music and sound button skins. Update
 * polls input every frame: Escape shows the exit ad and dialog, and a left click is matched
 * against menu objects, either through Mybutton.HitChecker or through this script's own
 * main-camera raycasts into the shared hit field. The static disableButtons flag is raised while
 * the driving-style panel or the rate-us dialog is open and lowered when they close. The steering
 * choice and rate-us state live in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Main menu scene script.
/// </summary>
public class MainMenuSceneScript : MonoBehaviour
{
		private RateUsDialog rateusDialog;
		public Texture2D background_mainMenu;
		public Texture2D mainMenu_logo;
		/// <summary>
		/// Static, so it keeps its value across scene loads until Start resets it to false.
		/// </summary>
		public static bool disableButtons = false;
		/// <summary>
		/// Skins
		/// </summary>
		public GUISkin skin_mainmenu_music;
		public GUISkin skin_mainmenu_sound;
		public GUISkin skin_mainmenu_play;
		public GUISkin skin_mainmenu_coinshop;
		public GUISkin skin_mainmenu_help;
		public GUISkin skin_mainmenu_more;
		public GUISkin skin_mainmenu_topapps;
		public GUISkin skin_mainmenu_feedback;

	/// <summary>
	/// False while music plays; each click on soundButton flips it and swaps the button sprite.
	/// </summary>
	private bool soundStopped;
	private Sprite soundButtonSprite1;
	private Sprite soundButtonSprite2;
	private  bool trig;
	private float time;

	public AudioClip sound_touch;
	public AudioSource mainmenuSource;


	public Texture2D light1;

	public AudioClip Menubackground;
	public AudioClip soundvocal;	

	public GameObject PlayButton;
	public GameObject FeedbackButton;
	public GameObject Leaderboard;
	public GameObject MoreButton;
	public GameObject TopappsButton;
	public GameObject rateus;

	public GameObject tilt;
	public GameObject steering;

		/// <summary>
		/// Assigned only on Android, and every call on exitClassObject in Update sits behind the
		/// same platform check.
		/// </summary>
		AndroidJavaClass exitClass;
		AndroidJavaObject exitClassObject;
	
	public	GameObject settings;
	public	GameObject drivingstyle;

		public GameObject soundButton;

		private RaycastHit hit;
		void OnApplicationQuit()
		{
		 FlurryAgent.Instance.logEvent("End Of Session");        
		FlurryAgent.Instance.onEndSession();
		}
		/// <summary>
		/// Writing 20 to "levels" makes every level index from 0 to 19 pass the unlocked check in
		/// level selection; the loop sets car1 to car4 to 1.
		/// </summary>
		void UnlockAll ()
	{
			
			PlayerPrefs.SetInt ("levels", 20);
			
			for (int i =1;i<=4;i++)
			PlayerPrefs.SetInt("car"+i,1);
			
			
			PlayerPrefs.SetInt("unlock_all",10);
			
			PlayerPrefs.Save();
		}


		// Use this for initialization
		void Start ()
		{
		MoPubAds.loadAd(MoPubAds._interstitialOnPauseReturn, MoPubAds._locinterstitialOnPauseReturn);
		MoPubAds.loadAd(MoPubAds._interstitialOnPause, MoPubAds._locinterstitialOnPause);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locinterstitialOnSelectionId);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locinterstitialOnStartId);
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locinterstitialOnGpEndId);
		MoPubAds.loadAd(MoPubAds._interstitialOnExit, MoPubAds._locinterstitialOnExit);
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.hideBanner(false);
		// The start interstitial is shown only when GamePlayScript.frompause is false; the other
		// ad units are only loaded here.
		if (!GamePlayScript.frompause)
		{
		MoPubAds.showAd(MoPubAds._interstitialOnStartId, MoPubAds._locinterstitialOnStartId);
		}
		
		if (Application.platform == RuntimePlatform.Android)
		{	exitClass = new AndroidJavaClass ("com.unity.exitdialog.MainActivity");
			exitClassObject = exitClass.CallStatic<AndroidJavaObject> ("instance");
			exitClassObject.Call ("CreateExitDialog");
		}

		soundButtonSprite2=Resources.Load<Sprite> ("Main Menu/sound2");
		soundButtonSprite1=Resources.Load<Sprite> ("Main Menu/sound1");

		if (PlayerPrefs.GetInt ("steering") == 0) {
						PlayerPrefs.SetInt ("steering", 0);
			
				} else {
						if (PlayerPrefs.GetInt ("steering") == 1) {
								PlayerPrefs.SetInt ("steering", 1);
						}

				} 
	
	mainmenuSource = gameObject.AddComponent<AudioSource>();
		mainmenuSource.clip = Menubackground; 
		mainmenuSource.loop = true;
		mainmenuSource.playOnAwake = false;
		mainmenuSource.rolloffMode = AudioRolloffMode.Linear;
		
		audio.Play();
				soundStopped = false;
				disableButtons = false;
				Screen.orientation = ScreenOrientation.Landscape;
				

				// Both button events hide the dialog, play the click sound and reactivate the menu
				// buttons.
				this.rateusDialog = new RateUsDialog ();
				this.rateusDialog.RateUs_Button_Later_OnClick += new RateUsDialog.OnClickEvent (this.RateUs_Button_Later_OnClick);
				this.rateusDialog.RateUs_Button_Sure_OnClick+=new RateUsDialog.OnClickEvent (RateUs_Button_Sure_OnClick);
	
				// A stored value of 2 opens the dialog once: it is reset to 0 first, so the next
				// Start skips it. The "Sure" handler stores -1 instead.
				if (PlayerPrefs.GetInt ("rateus", 0) == 2 && PlayerPrefs.GetInt ("rateus", 0) != -1) {
						PlayerPrefs.SetInt ("rateus", 0);
						time = Time.time;
						this.rateusDialog.Show ();
						MainMenuSceneScript.disableButtons =true;

				}
				
				// The default of 1 means music-on textures when the key is missing; the sound skin
				// uses the opposite texture pair for the same value.
				if (PlayerPrefs.GetInt ("music", 1) == 1) {
						skin_mainmenu_music.button.normal.background = (Texture2D)  Resources.Load ("Main Menu/sound1", typeof(Texture2D));
						skin_mainmenu_music.button.active.background = (Texture2D)  Resources.Load ("Main Menu/sound1", typeof(Texture2D));
				} else {
						skin_mainmenu_music.button.normal.background = (Texture2D)  Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
						skin_mainmenu_music.button.active.background = (Texture2D)  Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
				}
				if (PlayerPrefs.GetInt ("sound", 1) == 1) {
						skin_mainmenu_sound.button.normal.background = (Texture2D)  Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
						skin_mainmenu_sound.button.active.background = (Texture2D)  Resources.Load ("Score Board/score_sound1", typeof(Texture2D));
				} else {
						skin_mainmenu_sound.button.normal.background = (Texture2D)  Resources.Load ("Main Menu/sound1", typeof(Texture2D));
						skin_mainmenu_sound.button.active.background = (Texture2D)  Resources.Load ("Main Menu/sound1", typeof(Texture2D));
				}

					Debug.Log ("MainMenu Initialized");
		}
		public void f1(){

		}
		private void Feedback_ButtonClick ()
		{

				AGameUtils.SendFeedbackMail ();
				this.Play_ButtonClickSound ();
		}

		private void More_ButtonClick ()
		{
				AGameUtils.moreAppsLink ();
				this.Play_ButtonClickSound ();
		}

		private void Topapps_ButtonClick ()
		{
				this.Play_ButtonClickSound ();
		}

		private void Leader_Board_ButtonClick ()
		{
				this.Play_ButtonClickSound ();
		}
		IEnumerator wait(float time)
		{
			yield return new WaitForSeconds(time);
		}
		IEnumerator WaitForPurchase()
		{
			yield return new WaitForSeconds (2f);
			Application.LoadLevel(0);
		}

		public static void buttonActive() {
		}

	
		// Update is called once per frame
		void Update ()
		{
			// On Android, key down here and key up further below each call ShowExitDialog, and key
			// down also loads and shows the exit interstitial.
			if (Input.GetKeyDown (KeyCode.Escape))
			{
				MoPubAds.loadAd(MoPubAds._interstitialOnExit, MoPubAds._locinterstitialOnExit);
				MoPubAds.showAd(MoPubAds._interstitialOnExit, MoPubAds._locinterstitialOnExit);
			if (Application.platform==RuntimePlatform.Android)
				{exitClassObject.Call("ShowExitDialog");}
			}
			
			// Checked every frame, so Leaderboard hides as soon as "purchased" becomes 1.
			if(PlayerPrefs.GetInt ("purchased") == 1)
				{Leaderboard.SetActive(false);
				}
			
			if (Input.GetMouseButtonDown(0))
		{
			// HitChecker goes through Mybutton.mybutton, set in that component's Start, so a
			// Mybutton must be active in the scene before the first click.
			if(Mybutton.HitChecker(PlayButton,Camera.main))
			{audio.PlayOneShot (sound_touch);
						Application.LoadLevel(1);
			}
			if(Mybutton.HitChecker(MoreButton))
			{
				More_ButtonClick();
				
			}
		
			if(Mybutton.HitChecker(FeedbackButton))
			{
				Feedback_ButtonClick();
				
			}
			
			if(Mybutton.HitChecker(Leaderboard))
			{
							Leader_Board_ButtonClick();
				print("leader board");
			}
		}
			
			
		// This raycast fills the shared hit field used by the settings, steering, tilt and sound
		// checks below.
		Ray camerapoint;
		camerapoint=Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(camerapoint,out hit)){
		if (Input.GetMouseButtonDown(0))
		{
			// Settings opens the driving-style panel; steering stores 0 and tilt stores 1, and
			// both close it and lower disableButtons.
			if(hit.collider.gameObject==settings){drivingstyle.SetActive(true);disableButtons =true;audio.PlayOneShot (sound_touch);}
			if(hit.collider.gameObject==steering){PlayerPrefs.SetInt("steering",0);disableButtons =false;drivingstyle.SetActive(false);audio.PlayOneShot (sound_touch);}
			if(hit.collider.gameObject==tilt){PlayerPrefs.SetInt("steering",1);disableButtons =false;drivingstyle.SetActive(false);audio.PlayOneShot (sound_touch);}
			}
				
				if(Input.GetMouseButtonDown(0) && hit.collider.gameObject==soundButton)
				{
				// The first click clears the clip and shows the sound2 sprite; the next restores
				// Menubackground, replays it and shows sound1.
				if(!soundStopped)
				{
				audio.clip=null;
				soundStopped=true;
				soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite2;
				}                       
				else
				{
				audio.clip=Menubackground;
				audio.Play();
				soundStopped=false;
				soundButton.GetComponent<SpriteRenderer>().sprite=soundButtonSprite1;
				}
				}
			}

			// A separate raycast for rate-us: it hides Play, Feedback, More and rateus itself, and
			// both dialog handlers reactivate those same four.
			Ray camerapoint2;
			camerapoint2=Camera.main.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(camerapoint2,out hit)){
				if(Input.GetMouseButtonDown(0) && hit.collider.gameObject==rateus)
				{audio.PlayOneShot (sound_touch);
					rateusDialog.Show ();
					MainMenuSceneScript.disableButtons =true;
					PlayButton.SetActive(false);
					FeedbackButton.SetActive(false);
					MoreButton.SetActive(false);
					rateus.SetActive(false);
				}
			}


		if (Input.GetKeyUp (KeyCode.Escape) && Application.platform ==RuntimePlatform.Android) {
			
			exitClassObject.Call("ShowExitDialog");
			
		}

	}
	/// <summary>
	/// While the dialog is shown, GUI.enabled ends up true and the dialog draws through its own
	/// OnGUI; otherwise nothing is drawn.
	/// </summary>
	void OnGUI(){
		if (rateusDialog != null && rateusDialog.isShown)
			GUI.enabled = false; 
		
		if (rateusDialog != null && rateusDialog.isShown) {
			GUI.enabled = true; 
			this.rateusDialog.OnGUI ();
		}
	}

		private void Play_ButtonClickSound ()
		{

				this.audio.PlayOneShot (sound_touch);
		}
		/// <summary>
		/// Storing -1 and saving means the value no longer equals 2, so Start will not reopen the
		/// dialog on its own.
		/// </summary>
		private void RateUs_Button_Sure_OnClick(){
		
		PlayerPrefs.SetInt ("rateus", -1);
		
		PlayerPrefs.Save ();
				
			rateusDialog.Hide ();
			Play_ButtonClickSound ();
			AGameUtils.rateUsLink();
		MainMenuSceneScript.disableButtons =false;
			
		PlayButton.SetActive(true);
					FeedbackButton.SetActive(true);
					MoreButton.SetActive(true);
					rateus.SetActive(true);
	
		}
		
		/// <summary>
		/// The "rateus" key is left untouched here, so it keeps the 0 that Start wrote.
		/// </summary>
		private void RateUs_Button_Later_OnClick(){
		PlayButton.SetActive(true);
					FeedbackButton.SetActive(true);
					MoreButton.SetActive(true);
					rateus.SetActive(true);
		
			rateusDialog.Hide ();
			audio.PlayOneShot( sound_touch );
			MainMenuSceneScript.disableButtons =false;
			
		}
	

}

/*
 * Drives the level-selection screen. On start it reads the unlocked-level count from PlayerPrefs,
 * defaulting it to 1, shows locks beyond that count and hides the career panel it finds by name.
 * Each frame, a left click is raycast from the main camera, and the hit collider is compared with
 * the level pictures, the back buttons, the mode buttons and the locked dialog's back button. A
 * level picture goes through CheckLevelLocked, which either stores the choice and loads that scene
 * or opens the locked dialog. While that dialog is open, level pictures are ignored.
 */
using UnityEngine;
using System.Collections;

public class LevelSelectionSceneScript : MonoBehaviour {
		
		public AudioClip sound_touch;
		private RaycastHit hit;
		public GameObject[] LevelPictures;
		public GameObject levelLockedDialogue;
		public GameObject[] Locks;
		public GameObject Backbutton;
		public GameObject loading;

	private int totalLevels = 20;
		private int unlockedLevels;
		private int selectedLevel;

		
	/// <summary>
	/// Set when the locked dialog opens and cleared by its back button; while true, clicks on level
	/// pictures do nothing.
	/// </summary>
	private bool IsShowLevelLockDialogue;
		
		private GameObject CareerMode;
	public GameObject BackToModeSelection;
	public GameObject CareerModeButton;
	public GameObject Modes;
	public GameObject FreeMode;
	public GameObject dialougeBack;
	

                // Use this for initialization
                void Start () {
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locinterstitialOnSelectionId);
		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId, MoPubAds._locinterstitialOnSelectionId);

				// GetInt returns 0 for a missing key, so the first run stores 1, which makes level
				// index 0 playable.
				if (PlayerPrefs.GetInt ("levels") == 0)
		{	PlayerPrefs.SetInt ("levels", 1); }
		
		unlockedLevels=PlayerPrefs.GetInt("levels");
		print(unlockedLevels);
		
LevelLockDisplay(unlockedLevels);
		
		// GameObject.Find only returns active objects, so CareerMode must be active when Start
		// runs; it stays hidden until the career-mode button is clicked.
		CareerMode=GameObject.Find("CareerMode");
		CareerMode.SetActive(false);

                }
                
                void Update ()
	{
		
		Ray camerapoint;
		camerapoint=Camera.main.ScreenPointToRay(Input.mousePosition);
		
		if (Input.GetMouseButtonDown(0))
		{
			if(Physics.Raycast(camerapoint,out hit)){
				for (int i=0;i<LevelPictures.Length;i++){
			// The matching array index is used as the level index, so LevelPictures must be in
			// level order, like Locks.
			if (hit.collider.gameObject==LevelPictures[i].gameObject && !IsShowLevelLockDialogue)
				{CheckLevelLocked(i);}				
				}
			
			
			
				if(hit.collider.gameObject==Backbutton)
				{audio.PlayOneShot(sound_touch);
					Application.LoadLevel(1);
				}
		if(hit.collider.gameObject==BackToModeSelection)
				{audio.PlayOneShot(sound_touch);
					Modes.SetActive(true);
					CareerMode.SetActive(false);
				}
		if(hit.collider.gameObject==dialougeBack)
				{audio.PlayOneShot(sound_touch);
					CareerMode.SetActive(true);
					levelLockedDialogue.SetActive(false);
					IsShowLevelLockDialogue =false;
				}
		if(hit.collider.gameObject==CareerModeButton)
				{audio.PlayOneShot(sound_touch);
					Modes.SetActive(false);
					CareerMode.SetActive(true);

				}
		if(hit.collider.gameObject==FreeMode)
				{audio.PlayOneShot(sound_touch);
					PlayerPrefs.SetInt("MaxEarning",2);
					Application.LoadLevel("FreeMode");
				}
					
			
			}
		}

	}

	public void sound_click()
	{
		audio.PlayOneShot( sound_touch );
	}
                
	
	public void CheckLevelLocked (int levelIndex) 
	{
		
		print(unlockedLevels);
		audio.PlayOneShot(sound_touch);
		
				// Indices are 0-based and unlockedLevels is a count: with 3 unlocked, indices 0 to
				// 2 load and index 3 opens the dialog. The scene is levelIndex + 4, so index 0
				// loads build scene 4, and that number is also stored under "level".
				if (levelIndex< unlockedLevels)
				{PlayerPrefs.SetInt("level",levelIndex+4); 
					PlayerPrefs.SetInt("MaxEarning",0);
					PlayerPrefs.Save();
					
					loading.SetActive(true);
					Application.LoadLevel(levelIndex+4);
				}
				else
				{
				print(levelIndex);
				levelLockedDialogue.SetActive(true);
				IsShowLevelLockDialogue=true;
					levelLockedDialogue.SetActive(true);
				}
	}
	
	public void LevelLockDisplay(int firstLocked)
	{
		// Locks from index firstLocked onward are shown. With firstLocked = 1, every lock except the
		// first is shown, and locks below firstLocked keep their scene state.
		for (int i=firstLocked;i<Locks.Length;i++)
		{
			
			Locks[i].SetActive(true);
		}
	
	}

	
	IEnumerator WaitForLevel()
	{
		yield return new WaitForSeconds (.5f);
		Application.LoadLevel(0);
	}
}

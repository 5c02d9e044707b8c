/*
 * Measures elapsed game seconds as Time.timeSinceLevelLoad minus a start mark minus the
 * accumulated paused time. Toggle turns true each time another timeDelay seconds pass. OnGUI polls
 * Toggle, and on the first true while the game is not over it sends SetGameOverWithCrash(2) to the
 * object tagged "GamePlay". SetTimeDuration must be called before Toggle is meaningful.
 */
using UnityEngine;

public class GameTimer : MonoBehaviour {
	/// <summary>
	/// Static copy of the last computed seconds, refreshed on each OnGUI call.
	/// </summary>
	public static int UniversalTime;
	private double start = 0;
	private double startTime=0;
	double seconds = 0;
	 private bool isStarted = false;
	/// <summary>
	/// Awake loads the bar textures and the skin and does the screen math; Unity does not allow
	/// Resources.Load in a MonoBehaviour constructor. It runs on each AddComponent or Instantiate.
	/// </summary>
	void Awake(){

		texture_gameplay_timebar_clock = (Texture2D)Resources.Load("GamePlay/timebar_clock" , typeof(Texture2D));
			texture_gameplay_timebar=(Texture2D)Resources.Load("GamePlay/timebar" , typeof(Texture2D));
		texture_gameplay_timerbar_back = (Texture2D)Resources.Load("GamePlay/timebar_back" , typeof(Texture2D));
	
		
		
		
		TimerShow = (GUISkin)Resources.Load ("GUISkins/Game Play/TimerSkin", typeof(GUISkin));
		
		timebar_rect = new Rect (Utils.getX (522), Utils.getY (22), Utils.getX (texture_gameplay_timebar.width), Utils.getX (texture_gameplay_timebar.height));
	}



	private double start_paused_seconds = 0;
	private double paused_seconds = 0;
	public bool  isPaused = false;
	
	private float timeDelay;




	
	private float offsetx;
	
	public Texture2D texture_gameplay_timebar_clock,texture_gameplay_timebar,texture_gameplay_timerbar_back;
	
	private Rect timebar_rect;

	public GUISkin TimerShow;


	/// <summary>
	/// Cleared on time-up, which stops the running label from drawing.
	/// </summary>
	public bool isComplete = true;

	public void ResetTime(){


		timebar_rect.width = Utils.getX (texture_gameplay_timebar.width);

		start = Time.timeSinceLevelLoad;
		}
	
	
	
	void OnGUI()
	{
		GUI.depth=2;
		
		GUI.skin = TimerShow;
		TimerShow.label.fontSize = (int)Utils.getX (22);
		UniversalTime = (int)seconds;

		if(Toggle () && (!GamePlayScript.isGameOver))
		{
			isComplete = false;
			GameObject.FindGameObjectWithTag ("GamePlay").SendMessage ("SetGameOverWithCrash",2);
		}
		
		
		
		if(GamePlayScript.isGameOver )
		{
			Debug.Log((int)seconds);	
			GUI.Label (new Rect (Utils.getX (540), Utils.getY (215), Utils.getX (100), Utils.getY (60)), "" +  (int)seconds);
		}
		else if(isComplete && !GamePlayScript.isGamePaused && !GamePlayScript.isGameOver)
		{
			// When "Mode" is 1 the label reads against 100, otherwise against 500.
			if(PlayerPrefs.GetInt("Mode")==1 && PlayerPrefs.GetInt("MaxEarning")!=2)
				
			{
				GUI.Label(new Rect(Utils.getX(660), Utils.getY(170), Utils.getX(100), Utils.getY(60)), "" + (int)seconds+"/100");
			}
			
			else if( PlayerPrefs.GetInt("MaxEarning")!=2)
			{
				Debug.Log((int)seconds)	;
				GUI.Label(new Rect(Utils.getX(640), Utils.getY(115), Utils.getX(100), Utils.getY(60)), "" + (int)seconds+" /500");
			}
		}
		
		
	}
	
	/// <summary>
	/// ResetTime also sets start, so both calls leave start at the current level time.
	/// </summary>
	public void reset()
	{
		ResetTime ();
		isStarted = false;
		isPaused = false;
		start_paused_seconds = 0;
		paused_seconds = 0;
		start = Time.timeSinceLevelLoad;
		
		startTime=0;
	}
	
	public void StartTime()
	{
		reset();
		
		startTime=0;
		start = Time.timeSinceLevelLoad;
		
		isStarted = true;
		
	}
	
	public void  Pause()
	{
		start_paused_seconds = Time.timeSinceLevelLoad;
		
		isPaused = true;
	}
	
	/// <summary>
	/// Adds the paused span to the total; pausing at 100 and resuming at 130 adds 30.
	/// </summary>
	public void Resume()
	{
		isPaused = false;
		
		paused_seconds += Time.timeSinceLevelLoad - start_paused_seconds;
	}
	
	
	/// <summary>
	/// offsetx is the bar width per second, so a 400-pixel bar over 500 seconds gives 0.8.
	/// </summary>
	public void SetTimeDuration(float t)
	{
		timeDelay = t;
		offsetx = texture_gameplay_timebar.width / timeDelay;
	}
	
	
	/// <summary>
	/// Moving start past the current time would make elapsed time negative, so the timer resets
	/// instead.
	/// </summary>
	public void Increment(float t)
	{
		start += t;
		if (start > Time.timeSinceLevelLoad)
		{
			reset ();
		}
	}
	
	
	public void Decrement(float t)
	{
		start -= t;
		
		if (start < 0)
		{
			reset ();
		}
	}
	
	public int GetElapsedTime()
	{
		
		if (!isPaused)
		{
			
			seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
			return (int)seconds;
		}
		return (int)seconds;
	}
	
	/// <summary>
	/// With start 10, paused 20 and now 530, seconds is 500; with timeDelay 500 this returns true
	/// and moves startTime to 500.
	/// </summary>
	public bool Toggle()
	{
		
		if (!isPaused)
		{
			
			seconds = (Time.timeSinceLevelLoad - start) - paused_seconds;
			
			if(seconds-startTime >= timeDelay)
			{
				startTime=seconds;
				return true;
			}
			else
			{
				return false;
			}
		}
		else
		{
			return false;
		}
	}
}

/*
 * Drives the game end to end through Program's text commands (click, key, wait, send, quit), then
 * checks prefs, the loaded level, GUI labels drawn and console lines the scripts print. The
 * constructor resets the shared statics and points Console at one writer per test, and Run slices
 * that writer so each call returns only its own output. Those statics and the console are
 * process-wide, so parallel test runs are switched off for the assembly. The helpers find objects
 * by name, match drawn labels exactly, and fetch the cloned timer's component.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the example's scenes and commands, so the scripts run as the program joins them. Each
/// test starts from a fresh install: no prefs, the game's statics cleared, output captured.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Collects everything printed during the test and is never cleared; Run reads new text by
	/// length offset instead.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		PlayerPrefs.DeleteAll();
		GamePlayScript.frompause = false;
		Time.timeScale = 1;
		Console.SetOut(output);
	}

	/// <summary>Runs the commands and returns what they printed; no script may have thrown.</summary>
	string Run(params string[] commands)
	{
		// Marks the current end of the capture, e.g. with 120 characters already written, printed
		// starts at index 120 and holds only these commands' lines.
		int from = output.ToString().Length;
		foreach (var command in commands) Program.Run(command);
		string printed = output.ToString().Substring(from);
		// Every Run doubles as a check on this marker, even where the caller asserts only on
		// state.
		Assert.DoesNotContain("[error]", printed);
		return printed;
	}

	static GameObject Find(string name) { return GameObject.Find(name); }
	/// <summary>
	/// Labels must match whole, so "2 /500" matches but "2/500" or "12 /500" do not.
	/// </summary>
	static bool Drawn(string text) { return GUI.drawn.Any(d => d.text == text); }
	/// <summary>
	/// The timer is a spawned clone, hence the suffix; where none exists, as in free mode, Find
	/// gives null and this throws.
	/// </summary>
	static GameTimer Timer() { return Find("GameTimer(Clone)").GetComponent<GameTimer>(); }

	[Fact]
	public void MainMenuStartLoadsAdsBannerStartAdExitDialogAndMusic()
	{
		Program.Start(0);
		Run("wait 0.1");
		// Reads the whole capture rather than Run's return, because Start's output counts too.
		string printed = output.ToString();
		Assert.Contains("[ad] banner banner at TopLeft", printed);
		Assert.Contains("[ad] shown interstitial-start at start", printed);
		Assert.Contains("[android] com.unity.exitdialog.MainActivity.instance().CreateExitDialog()", printed);
		Assert.True(Find("MainMenu").GetComponent<AudioSource>().isPlaying);
		Assert.False(Drawn("Sure"));
	}

	[Fact]
	public void RatePromptOpensAtStartOnlyWhenRateusIsTwoAndResetsIt()
	{
		// With rateus at 1 no prompt opens; only 2 opens it, and opening resets the pref to 0.
		PlayerPrefs.SetInt("rateus", 1);
		Program.Start(0);
		Run("wait 0.1");
		Assert.False(Drawn("Sure"));
		PlayerPrefs.SetInt("rateus", 2);
		Program.Start(0);
		Run("wait 0.1");
		Assert.True(Drawn("Sure"));
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
	}

	[Fact]
	public void PlayLoadsLevelSelection()
	{
		Program.Start(0);
		Run("click PlayButton");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MoreAppsAndFeedbackOpenLinksLeaderboardClicksAndHidesWhenPurchased()
	{
		Program.Start(0);
		string printed = Run("click MoreButton", "click FeedbackButton", "click Leaderboard");
		Assert.Contains("[url] market://search?q=pub:", printed);
		Assert.Contains("[url] mailto:", printed);
		Assert.Contains("[log] leader board", printed);
		Assert.NotNull(Find("Leaderboard"));
		PlayerPrefs.SetInt("purchased", 1);
		// Buying takes effect after a short wait, not at once.
		Run("wait 0.02");
		Assert.Null(Find("Leaderboard"));
	}

	[Fact]
	public void SettingsPanelSavesSteeringOrTiltAndCloses()
	{
		Program.Start(0);
		// Tilt stores steering 1 and closes the panel; choosing steering stores 0 and also closes
		// it.
		Run("click settings", "click tilt");
		Assert.Equal(1, PlayerPrefs.GetInt("steering"));
		Assert.Null(Find("drivingstyle"));
		Run("click settings");
		Assert.NotNull(Find("drivingstyle"));
		Run("click steering");
		Assert.Equal(0, PlayerPrefs.GetInt("steering"));
		Assert.Null(Find("drivingstyle"));
	}

	[Theory]
	[InlineData(0, "MainMenu")]
	[InlineData(4, "GamePlay")]
	public void MusicToggleSwapsSpriteAndStopsAndPlays(int scene, string holder)
	{
		// Scene 0 keeps its music on MainMenu and scene 4 on GamePlay; one soundButton swaps
		// sound1 and sound2 in both.
		Program.Start(scene);
		var music = Find(holder).GetComponent<AudioSource>();
		var sprite = Find("soundButton").GetComponent<SpriteRenderer>();
		Run("click soundButton");
		Assert.False(music.isPlaying);
		Assert.Equal("sound2", sprite.sprite.name);
		Run("click soundButton");
		Assert.True(music.isPlaying);
		Assert.Equal("sound1", sprite.sprite.name);
	}

	[Fact]
	public void RateUsDialogSureStoresAnswerAndOpensStoreLaterCloses()
	{
		Program.Start(0);
		Run("click rateus");
		// While the dialog is open the menu buttons are gone, so PlayButton is not found.
		Assert.Null(Find("PlayButton"));
		Assert.True(Drawn("Later"));
		Run("click Later", "wait 0.02");
		Assert.NotNull(Find("PlayButton"));
		Assert.False(Drawn("Later"));
		string printed = Run("click rateus", "click Sure");
		// Sure stores -1 and opens the store page, then the menu comes back.
		Assert.Equal(-1, PlayerPrefs.GetInt("rateus"));
		Assert.Contains("[url] market://details?id=", printed);
		Assert.NotNull(Find("PlayButton"));
	}

	[Fact]
	public void EscapeShowsExitAdAndDialogAndQuitEndsSession()
	{
		Program.Start(0);
		string printed = Run("key Escape");
		Assert.Contains("[ad] shown interstitial-exit at exit", printed);
		// The exit dialog call is printed twice in a row, which the capture folds into a repeat
		// note.
		Assert.Contains("ShowExitDialog()" + Environment.NewLine + "  (the line above 1 more times)", printed);
		Assert.Contains("[analytics] session ended", Run("quit"));
	}

	[Fact]
	public void LevelSelectionPanelsLockedDialogueBackAndFreeMode()
	{
		Program.Start(1);
		// Opening level selection on a fresh install seeds the frontier at 1.
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.Null(Find("CareerMode"));
		Run("click CareerModeButton", "click Level2");
		Assert.NotNull(Find("levelLockedDialogue"));
		// dialougeBack closes the locked dialog and BackToModeSelection the career panel;
		// Backbutton then leaves scene 1 loaded.
		Run("click dialougeBack", "click BackToModeSelection");
		Assert.Null(Find("levelLockedDialogue"));
		Assert.Null(Find("CareerMode"));
		Run("click Backbutton");
		Assert.Equal(1, Application.loadedLevel);
		Run("click FreeMode");
		Assert.Equal("FreeMode", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockedPicturesLoadTheirLevelAndLocksShowFromTheFrontier()
	{
		PlayerPrefs.SetInt("levels", 3);
		Program.Start(1);
		var script = Find("LevelSelection").GetComponent<LevelSelectionSceneScript>();
		// With levels 3 the first three locks are hidden and the fourth shows, so Level4 is locked
		// while Level3 loads scene 6 and stores it under level.
		Assert.Equal(new[] { false, false, false, true }, script.Locks.Take(4).Select(l => l.activeSelf));
		Run("click CareerModeButton", "click Level4");
		Assert.NotNull(Find("levelLockedDialogue"));
		Run("click dialougeBack", "click Level3");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(6, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void LevelStartKeepsCar1ActiveRunsTimerAndDrawsHud()
	{
		Program.Start(0);
		Run("click PlayButton", "click CareerModeButton", "click Level1", "wait 2");
		Assert.NotNull(Find("car1"));
		Assert.All(new[] { "car2", "car3", "car4", "car5" }, car => Assert.Null(Find(car)));
		Assert.True(Drawn("2 /500"));
		// After 2 seconds the HUD reads "2 /500", only car1 is left, and exactly two labels read
		// 0.
		Assert.Equal(2, GUI.drawn.Count(d => d.text == "0"));
	}

	[Fact]
	public void FreeModeHasNoTimerAndCareerGetsItBack()
	{
		Program.Start(1);
		// Free mode spawns no timer and its game over offers no next button.
		Run("click FreeMode", "key Escape", "click resume", "send GamePlay SetGameOverWithCrash 1");
		Assert.Null(Find("GameTimer(Clone)"));
		Assert.Null(Find("OverNX"));
		// Game over while paused, then restart, must clear isGameOver.
		Run("click OverRS", "key Escape", "send GamePlay SetGameOverWithCrash 1", "click restart");
		Assert.False(GamePlayScript.isGameOver);
		// Going back through the menu into career brings the timer back, reading "1 /500" after
		// one second.
		Run("send GamePlay SetGameOverWithCrash 1", "click OverMM", "click PlayButton", "click CareerModeButton", "click Level1", "wait 1");
		Assert.True(Drawn("1 /500"));
	}

	[Fact]
	public void PauseFreezesTimeAndResumeRestartsIt()
	{
		Program.Start(4);
		Run("wait 1", "key Escape", "wait 2");
		Assert.NotNull(Find("pausedalog"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Timer().isPaused);
		Run("click resume", "wait 1");
		Assert.Null(Find("pausedalog"));
		// Paused seconds do not count: 1 before the pause plus 1 after resume gives 2.
		Assert.Equal(2, Timer().GetElapsedTime());
		Run("click pause_sprite");
		Assert.NotNull(Find("pausedalog"));
	}

	[Fact]
	public void PauseRestartReloadsAndMainMenuSkipsStartAdAndNextLevelRuns()
	{
		Program.Start(4);
		Assert.Contains("pause restart clicked", Run("key Escape", "click restart"));
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		string printed = Run("key Escape", "click mainmenu");
		Assert.Equal(0, Application.loadedLevel);
		// A menu reached from a level skips the start interstitial that a cold start shows.
		Assert.DoesNotContain("[ad] shown interstitial-start", printed);
		Run("click PlayButton", "click CareerModeButton", "click Level1", "wait 5");
		Assert.True(Drawn("5 /500"));
	}

	[Fact]
	public void TimeUpAt500SecondsShowsFailDialogWithRestartAndMenu()
	{
		Program.Start(4);
		// The limit is 500 seconds: at 499.9 there is no dialog, and at 500.1 it is up.
		Run("wait 499.9");
		Assert.Null(Find("timesupdialouge"));
		Run("wait 0.2");
		Assert.NotNull(Find("timesupdialouge"));
		Run("click timeupRS");
		Assert.Null(Find("timesupdialouge"));
		// After a crash, timeupMM still loads the menu.
		Run("send GamePlay SetGameOverWithCrash 2", "click timeupMM");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void WinSavesTimeRaisesFrontierOnlyAndGameOverButtonsLoad()
	{
		PlayerPrefs.SetInt("levels", 1);
		Program.Start(4);
		Run("wait 135", "send GamePlay SetGameOverWithCrash 1");
		// 135 seconds are stored as "135 sec" and split as 2 minutes 15 seconds, since 2*60+15 =
		// 135.
		Assert.Equal("135 sec", PlayerPrefs.GetString("time"));
		Assert.Equal(2, PlayerPrefs.GetInt("mm"));
		Assert.Equal(15, PlayerPrefs.GetInt("ss"));
		Assert.Equal(2, PlayerPrefs.GetInt("levels"));
		Run("wait 3", "click OverNX", "wait 5");
		Assert.Equal(5, Application.loadedLevel);
		// The next level restarts the timer, so 5 seconds read "5 /500".
		Assert.True(Drawn("5 /500"));
		Run("click OverRS");
		Run("send GamePlay SetGameOverWithCrash 1", "click OverRS");
		Assert.Equal(5, Application.loadedLevel);
		Run("send GamePlay SetGameOverWithCrash 1");
		// Winning scene 5 raises the frontier to 3; winning scene 4 again leaves it at 3, since it
		// only ever rises.
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
		Program.Start(4);
		Run("send GamePlay SetGameOverWithCrash 1", "click OverMM");
		Assert.Equal(3, PlayerPrefs.GetInt("levels"));
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void RestartPassengerTimeRestartsTimerOnlyWithPassengers()
	{
		Program.Start(4);
		Run("wait 10", "send GamePlay RestartPassengerTime", "send GamePlay SetGameOverWithCrash 3");
		// Without the passengers pref the restart is ignored and the full 10 seconds are saved.
		Assert.Equal("10 sec", PlayerPrefs.GetString("time"));
		PlayerPrefs.SetInt("passengers", 1);
		Run("send GamePlay RestartPassengerTime", "wait 1", "send GamePlay SetGameOverWithCrash 3");
		// With passengers set the timer restarts, so only the 1 second after it is saved.
		Assert.Equal("1 sec", PlayerPrefs.GetString("time"));
		Assert.True(Drawn("1 /500"));
	}

	[Fact]
	public void GameTimerTakesOutPausesFiresEachDelayAndRestartsOnIncrementOrDecrementOverrun()
	{
		Program.Start(4);
		var timer = Timer();
		timer.gameObject.SetActive(false);
		timer.SetTimeDuration(2);
		timer.StartTime();
		Run("wait 2.1");
		// With a 2 second delay, 2.1 seconds fire Toggle once; the second call is false.
		Assert.True(timer.Toggle());
		Assert.False(timer.Toggle());
		timer.Pause();
		Run("wait 5");
		timer.Resume();
		// The 5 paused seconds do not fire it; 2 more after resume do, and elapsed is 4 because
		// paused time is left out.
		Assert.False(timer.Toggle());
		Run("wait 2");
		Assert.True(timer.Toggle());
		Assert.Equal(4, timer.GetElapsedTime());
		timer.Increment(1);
		// Increment lowers elapsed (4 to 3); Increment(100) overruns and restarts at 0.
		Assert.Equal(3, timer.GetElapsedTime());
		timer.Increment(100);
		Assert.Equal(0, timer.GetElapsedTime());
		Run("wait 3");
		timer.Decrement(1);
		// Decrement raises elapsed (3 to 4); Decrement(1000) overruns and restarts at 0.
		Assert.Equal(4, timer.GetElapsedTime());
		timer.Decrement(1000);
		Assert.Equal(0, timer.GetElapsedTime());
	}

	[Fact]
	public void SmallScriptsLightMoneyPivotAndButtonHit()
	{
		Program.Start(0);
		var lamp = new GameObject("lamp");
		lamp.AddComponent<Light>().intensity = 1;
		lamp.AddComponent<Lightcontrol>();
		var money = new GameObject("money");
		money.AddComponent<AudioSource>();
		money.AddComponent<MoneyMove>();
		var pivot = new GameObject("pivot");
		pivot.AddComponent<Pivotrotate>();
		Run("wait 1", "send money Soundplay", "send money Remove", "send pivot SetcameraFlag");
		// After 1 second the light has dropped from 1 to about 0.06; the range allows float drift.
		Assert.InRange(lamp.GetComponent<Light>().intensity, 0.059f, 0.061f);
		Assert.False(money.activeSelf);
		// A localRotation y of 1 is a half turn about y.
		Assert.Equal(1, pivot.transform.localRotation.y, 3);
		Run("send pivot SetCameraFlagfront", "wait 20");
		Assert.Equal(Quaternion.identity, pivot.transform.localRotation);
		// Twenty more seconds bring the pivot back to identity and the light up to about 0.9.
		Assert.InRange(lamp.GetComponent<Light>().intensity, 0.9f, 0.902f);

		// The pointer sits on the button's screen point, so the hit succeeds until a wide collider
		// at z -2 takes it.
		Input.mousePosition = Camera.main.WorldToScreenPoint(Find("PlayButton").transform.position);
		Assert.True(Mybutton.HitChecker(Find("PlayButton")));
		var cover = new GameObject("cover");
		cover.AddComponent<BoxCollider>().size = new Vector3(1000, 1000, 1);
		cover.transform.position = new Vector3(0, 0, -2);
		Assert.False(Mybutton.HitChecker(Find("PlayButton")));
	}

	[Fact]
	public void ScriptsScaleXForTheScreenAndMultiScaleXMultipliesAgain()
	{
		Program.Start(0);
		Screen.width = 1280;
		Screen.height = 720;
		var byToggles = new GameObject("byToggles");
		byToggles.AddComponent<MultiResGameObject>();
		var always = new GameObject("always");
		always.AddComponent<SpriteRenderer>();
		always.AddComponent<MultiresolutionObject>();
		always.transform.localPosition = new Vector3(1, 0, 0);
		Run("wait 0.02");
		Assert.Equal(1.0667, byToggles.transform.localScale.x, 3);
		Assert.Equal(1.0667, always.transform.localScale.x, 3);
		Assert.Equal(1.0667, always.transform.localPosition.x, 3);
		MultiresolutionObject.MultiScaleX(always);
		// A second MultiScaleX multiplies by the factor again: 1.0667 * 1.0667 ≈ 1.1378.
		Assert.Equal(1.1378, always.transform.localPosition.x, 3);
	}
}

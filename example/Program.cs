// The start: does the engine's part for the game's scripts on the Unity stand-in. It builds each
// scene in code as the engine would load it, runs frames at 60 a second on an 800x480 Android
// screen, and reads commands from standard input: click NAME, key NAME, wait SECONDS,
// send OBJECT METHOD [NUMBER], show, quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	static int slot;

	public static void Main()
	{
		Start(0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				if (!Run(line)) return;
			}
			catch (Exception e)
			{
				Console.WriteLine("[error] " + e.Message);
			}
		}
	}

	/// <summary>Sets up the device and the build's scene table, and loads a scene.</summary>
	public static void Start(int scene)
	{
		Application.platform = RuntimePlatform.Android;
		Screen.width = 800;
		Screen.height = 480;
		Engine.AddScene(0, "MainMenu", MainMenu);
		Engine.AddScene(1, "LevelSelection", LevelSelection);
		Engine.AddScene(3, "FreeMode", GamePlay);
		for (int i = 1; i <= 20; i++) Engine.AddScene(i + 3, "Level" + i, GamePlay);
		Engine.Load(scene);
		Engine.Flush();
	}

	/// <summary>Runs one command; false once the game has quit.</summary>
	public static bool Run(string line)
	{
		var words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? words[1] : "";
		double number;
		KeyCode key;
		switch (words.Length == 0 ? "" : words[0])
		{
			case "": break;
			case "click": Click(arg); break;
			case "key":
				if (!Enum.TryParse(arg, out key)) { Console.WriteLine("no key " + arg); break; }
				Input.keyDown = key;
				Engine.Frame();
				Input.keyUp = key;
				Engine.Frame();
				break;
			case "wait":
				if (!double.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) { Console.WriteLine("wait takes seconds"); break; }
				for (int i = (int)Math.Round(number * Engine.FramesPerSecond); i > 0; i--) Engine.Frame();
				break;
			case "send":
				var target = GameObject.Find(arg);
				if (target == null || words.Length < 3) { Console.WriteLine("send takes an active object and a method"); break; }
				target.SendMessage(words[2], words.Length > 3 ? (object)double.Parse(words[3], CultureInfo.InvariantCulture) : null);
				break;
			case "show": Show(); break;
			case "quit":
				Engine.Quit();
				Engine.Flush();
				return false;
			default: Console.WriteLine("unknown command " + words[0]); break;
		}
		Engine.Flush();
		return true;
	}

	/// <summary>One frame with the left button pressed on an active object or on last frame's GUI button.</summary>
	static void Click(string name)
	{
		var target = GameObject.Find(name);
		var button = GUI.drawn.LastOrDefault(d => d.kind == "button" && d.text == name);
		if (target != null && target.GetComponent<BoxCollider>() != null)
			Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		else if (button.text != null)
			Input.mousePosition = new Vector3(button.rect.x + button.rect.width / 2, Screen.height - button.rect.y - button.rect.height / 2, 0);
		else
		{
			Console.WriteLine("nothing named " + name + " to click");
			return;
		}
		Input.mouseDown = true;
		Engine.Frame();
	}

	static void Show()
	{
		var active = Engine.Active().ToList();
		Console.WriteLine("scene " + Application.loadedLevel + " " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		Console.WriteLine("clickable: " + string.Join(", ", active.Where(o => o.GetComponent<BoxCollider>() != null).Select(o => o.name)));
		Console.WriteLine("other active objects: " + string.Join(", ", active.Where(o => o.GetComponent<BoxCollider>() == null).Select(o => o.name)));
		foreach (var d in GUI.drawn) Console.WriteLine("gui " + d.kind + ": " + d.text);
		Console.WriteLine("prefs: " + string.Join(", ", PlayerPrefs.saved.Select(p => p.Key + "=" + p.Value)));
	}

	static GameObject Make(string name, GameObject parent = null, bool active = true)
	{
		var created = new GameObject(name);
		if (parent != null) created.transform.parent = parent.transform;
		created.SetActive(active);
		return made[name] = created;
	}

	/// <summary>A tappable object, each at its own place on a grid so that no two overlap.</summary>
	static GameObject Button(string name, GameObject parent = null)
	{
		var button = Make(name, parent);
		button.AddComponent<BoxCollider>().size = new Vector3(80, 50, 1);
		button.transform.position = new Vector3(-350 + 100 * (slot % 8), 200 - 70 * (slot / 8), 0);
		slot++;
		return button;
	}

	static GameObject AddCamera(string name)
	{
		var camera = Make(name);
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0, 0, -10);
		return camera;
	}

	static void Begin()
	{
		made.Clear();
		slot = 0;
		AddCamera("Main Camera").tag = "MainCamera";
	}

	/// <summary>
	/// Puts the script on its object and fills its public fields as the scene would: each
	/// GameObject field with the object of that name, clips and skins with blank assets.
	/// </summary>
	static T Script<T>(GameObject holder) where T : MonoBehaviour
	{
		var script = holder.AddComponent<T>();
		foreach (var field in typeof(T).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public))
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, made.ContainsKey(field.Name) ? made[field.Name] : Make(field.Name));
			else if (field.FieldType == typeof(AudioClip) || field.FieldType == typeof(GUISkin))
				field.SetValue(script, Activator.CreateInstance(field.FieldType));
		return script;
	}

	static void MainMenu()
	{
		Begin();
		foreach (var name in new[] { "PlayButton", "MoreButton", "FeedbackButton", "Leaderboard", "TopappsButton", "rateus", "settings" })
			Button(name);
		Button("soundButton").AddComponent<SpriteRenderer>();
		var drivingstyle = Make("drivingstyle", null, false);
		Button("steering", drivingstyle);
		Button("tilt", drivingstyle);
		var menu = Make("MainMenu");
		menu.AddComponent<Mybutton>();
		Script<MainMenuSceneScript>(menu);
	}

	static void LevelSelection()
	{
		Begin();
		var career = Make("CareerMode");
		var pictures = Enumerable.Range(1, 20).Select(i => Button("Level" + i, career)).ToArray();
		var locks = Enumerable.Range(1, 20).Select(i => Make("Lock" + i, career, false)).ToArray();
		Button("BackToModeSelection", career);
		var modes = Make("Modes");
		Button("CareerModeButton", modes);
		Button("FreeMode", modes);
		Button("dialougeBack", Make("levelLockedDialogue", null, false));
		Button("Backbutton");
		Make("loading", null, false);
		var holder = Make("LevelSelection");
		holder.AddComponent<AudioSource>();
		var script = Script<LevelSelectionSceneScript>(holder);
		script.LevelPictures = pictures;
		script.Locks = locks;
	}

	static void GamePlay()
	{
		Begin();
		AddCamera("hcamera");
		for (int i = 1; i <= 5; i++) Make("car" + i).tag = "Cars";
		var pausedalog = Make("pausedalog", null, false);
		foreach (var name in new[] { "resume", "mainmenu", "restart" })
			Button(name, pausedalog).AddComponent<Dailogesbutton>();
		var gameoverD = Make("gameoverD", null, false);
		foreach (var name in new[] { "OverMM", "OverRS", "OverNX" })
			Button(name, gameoverD);
		var dialougebuttons = Make("dialougebuttons", null, false);
		Button("timeupRS", dialougebuttons);
		Button("timeupMM", dialougebuttons);
		Button("Ok", Make("Licence", null, false));
		Make("timesupdialouge", null, false);
		Make("loading", null, false);
		Button("pause_sprite");
		Button("soundButton").AddComponent<SpriteRenderer>();
		Script<GamePlayScript>(Make("GamePlay"));
	}
}

// Stand-in for the Unity 4 engine (namespace UnityEngine), not Unity itself: the engine's loop
// that a host program drives (scenes, frames, quit) and the static services the scripts call.
// What a device would show or do (ads, URLs, vibration, Android calls) is printed.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const int FramesPerSecond = 60;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly SortedDictionary<int, KeyValuePair<string, Action>> scenes = new SortedDictionary<int, KeyValuePair<string, Action>>();
		static int? pending;
		static string lastLine;
		static int repeats;

		class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; }

		/// <summary>Registers the builder of a scene, as the build settings list it.</summary>
		public static void AddScene(int index, string name, Action build) { scenes[index] = new KeyValuePair<string, Action>(name, build); }

		public static IEnumerable<GameObject> Active() { return objects.Where(o => o.activeInHierarchy).ToList(); }

		internal static void Request(int index) { pending = index; }
		internal static int IndexOf(string name) { return scenes.Where(s => s.Value.Key == name).Select(s => s.Key).DefaultIfEmpty(-1).First(); }

		/// <summary>Destroys every object (statics are kept), builds the scene and runs its Starts.</summary>
		public static void Load(int index)
		{
			if (!scenes.ContainsKey(index))
			{
				Print("[error] no scene " + index + " in this build");
				return;
			}
			objects.Clear();
			routines.Clear();
			GUI.drawn.Clear();
			Application.loadedLevel = index;
			Application.loadedLevelName = scenes[index].Key;
			Time.levelStart = Time.now;
			Print("[load] scene " + index + " " + scenes[index].Key);
			scenes[index].Value();
			RunStarts();
		}

		/// <summary>One frame: time moves on, then Starts, Updates, coroutines, OnGUI and a pending load.</summary>
		public static void Frame()
		{
			Time.now += Time.timeScale / (double)FramesPerSecond;
			RunStarts();
			Call("Update");
			foreach (var routine in routines.ToList())
				if (routine.owner.gameObject.activeInHierarchy && Time.now >= routine.resumeAt && !Advance(routine))
					routines.Remove(routine);
			GUI.drawn.Clear();
			Call("OnGUI");
			Input.mouseDown = false;
			Input.keyDown = Input.keyUp = KeyCode.None;
			if (pending != null)
			{
				int index = pending.Value;
				pending = null;
				Load(index);
			}
		}

		public static void Quit() { Call("OnApplicationQuit"); }

		static List<MonoBehaviour> Scripts() { return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

		static void RunStarts()
		{
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts().Where(s => !s.started).ToList()).Count > 0)
				foreach (var script in fresh)
				{
					script.started = true;
					if (script.gameObject.activeInHierarchy) Message(script, "Start", null);
				}
		}

		static void Call(string message)
		{
			foreach (var script in Scripts())
				if (script.started && script.gameObject.activeInHierarchy) Message(script, message, null);
		}

		/// <summary>Calls the script's method of that name; an exception is printed and the frame goes on.</summary>
		internal static bool Message(MonoBehaviour script, string name, object value)
		{
			var method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			if (method == null) return false;
			var parameters = method.GetParameters();
			try
			{
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null,
					parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) }, null);
			}
			catch (Exception e)
			{
				Print("[error] " + script.GetType().Name + "." + name + ": " + e.GetBaseException());
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Advance(routine)) routines.Add(routine);
		}

		/// <summary>Runs a coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.</summary>
		static bool Advance(Routine routine)
		{
			if (!routine.body.MoveNext()) return false;
			var wait = routine.body.Current as WaitForSeconds;
			routine.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
			return true;
		}

		/// <summary>Prints a line; a run of the same line is told as one count, as a collapsed console does.</summary>
		public static void Print(string line)
		{
			if (line == lastLine)
			{
				repeats++;
				return;
			}
			Flush();
			Console.WriteLine(lastLine = line);
		}

		public static void Flush()
		{
			if (repeats > 0) Console.WriteLine("  (the line above " + repeats + " more times)");
			repeats = 0;
			lastLine = null;
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>The load is applied at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.Request(index); }
		public static void LoadLevel(string name) { Engine.Request(Engine.IndexOf(name)); }
		public static void OpenURL(string url) { Engine.Print("[url] " + url); }
	}

	public static class Time
	{
		internal static double now, levelStart;
		/// <summary>Kept across level loads.</summary>
		public static float timeScale = 1;
		public static float time { get { return (float)now; } }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseDown;
		public static KeyCode keyDown, keyUp;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }
		public static bool GetKeyUp(KeyCode key) { return key == keyUp; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object>();
		static T Get<T>(string key, T defaultValue) { object value; return saved.TryGetValue(key, out value) && value is T ? (T)value : defaultValue; }
		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { saved[key] = value; }
		public static void SetFloat(string key, float value) { saved[key] = value; }
		public static void SetString(string key, string value) { saved[key] = value; }
		public static void DeleteAll() { saved.Clear(); }
		public static void Save() { }
	}

	public static class Resources
	{
		/// <summary>Set while a component's constructor runs: Unity refuses a load there.</summary>
		internal static bool constructing;

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		/// <summary>The file of that path, any extension, under Resources/ beside the program; else null.</summary>
		public static Object Load(string path, Type type)
		{
			if (constructing) throw new InvalidOperationException("Load is not allowed to be called from a MonoBehaviour constructor; call it in Awake or Start");
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			var asset = (Object)Activator.CreateInstance(type);
			asset.name = Path.GetFileName(path);
			var texture = asset as Texture2D;
			if (texture != null)
			{
				var png = File.ReadAllBytes(file);
				texture.width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
				texture.height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
			}
			return asset;
		}
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static int depth;
		public static bool enabled = true;
		/// <summary>What the last OnGUI pass drew, for the host to read.</summary>
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string kind, Rect rect, string text)>();

		public static void Label(Rect position, string text) { drawn.Add(("label", position, text)); }

		/// <summary>True on a press inside the rect (GUI y runs down from the top) while enabled.</summary>
		public static bool Button(Rect position, string text)
		{
			drawn.Add(("button", position, text));
			return enabled && Input.GetMouseButtonDown(0) && position.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
		}
	}

	public static class Screen
	{
		public static int width = 800, height = 480;
		public static ScreenOrientation orientation;
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("[log] " + message); }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	public static class Handheld
	{
		public static void Vibrate() { Engine.Print("[vibrate]"); }
	}

	/// <summary>The Java side belongs to the device: each call is printed.</summary>
	public class AndroidJavaObject
	{
		readonly string javaName;
		public AndroidJavaObject(string className) { javaName = className; }

		public void Call(string methodName, params object[] args)
		{
			Engine.Print("[android] " + javaName + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(javaName + "." + methodName + "()") : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

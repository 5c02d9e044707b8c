// Stand-in for the Unity 4 engine (namespace UnityEngine), not Unity itself: the scene objects and
// components that the game's scripts call, each doing the plain work. Cameras are orthographic,
// look along +z and map one world unit to a screen pixel.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Clones a GameObject with copies of its components (children are not cloned).</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Unity clones any Object here, but this stub casts to GameObject, so any other
			// original throws an InvalidCastException.
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.SetActive(source.activeSelf);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			foreach (var component in source.components.Skip(1))
			{
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				var script = clone as MonoBehaviour;
				if (script != null) script.started = false;
				copy.components.Add(clone);
				if (script != null && copy.activeInHierarchy) Engine.Message(script, "Awake", null);
			}
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only the flag changes here, while Unity also calls OnEnable or OnDisable and runs Awake
		/// the first time an object becomes active.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string type)
		{
			return AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(type)).First(t => t != null));
		}

		/// <summary>Creates the component, then runs a script's Awake when this object is active.</summary>
		Component AddComponent(Type type)
		{
			Component component;
			Resources.constructing = true;
			try { component = (Component)Activator.CreateInstance(type); }
			finally { Resources.constructing = false; }
			component.gameObject = this;
			components.Add(component);
			var script = component as MonoBehaviour;
			if (script != null && activeInHierarchy) Engine.Message(script, "Awake", null);
			return component;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type); }

		/// <summary>Calls the method of that name, of any visibility, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			bool received = false;
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				received |= Engine.Message(script, methodName, value);
			if (!received) Engine.Print("[error] SendMessage " + methodName + " has no receiver");
		}

		/// <summary>
		/// Names must match exactly here, while Unity also resolves a slash-separated path through
		/// the hierarchy, which finds nothing in this stub.
		/// </summary>
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(o => o.name == name); }
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(o => o.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(o => o.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component { }

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public void StartCoroutine(System.Collections.IEnumerator routine) { Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			// Unity keeps the world position when the parent changes, but this setter keeps
			// localPosition, so the object shifts by the new parent's position.
			set
			{
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		/// <summary>World position: the parents' positions added up (rotation and scale are not applied).</summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Transform GetChild(int index) { return children[index]; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera"); } }
		public static Camera[] allCameras
		{
			get { return Engine.Active().Select(o => o.GetComponent<Camera>()).Where(c => c != null).ToArray(); }
		}

		public Ray ScreenPointToRay(Vector3 point)
		{
			var at = transform.position;
			return new Ray(new Vector3(at.x + point.x - Screen.width / 2f, at.y + point.y - Screen.height / 2f, at.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			var at = transform.position;
			return new Vector3(point.x - at.x + Screen.width / 2f, point.y - at.y + Screen.height / 2f, point.z - at.z);
		}
	}

	public class Light : Behaviour { public float intensity; }
	public class Renderer : Component { }
	public class SpriteRenderer : Renderer { public Sprite sprite; }
	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }

	public class AudioSource : Behaviour
	{
		AudioClip current;
		public bool loop;
		/// <summary>
		/// No clip starts on Awake here, unlike Unity, which plays the clip of a source with this
		/// flag set.
		/// </summary>
		public bool playOnAwake = true;
		public AudioRolloffMode rolloffMode;
		public bool isPlaying { get; private set; }

		/// <summary>Setting a clip stops what was playing.</summary>
		public AudioClip clip { get { return current; } set { current = value; isPlaying = false; } }
		public void Play() { isPlaying = clip != null; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public class AudioClip : Object { }
	public class Texture2D : Object { public int width, height; }
	public class Sprite : Object { }
	public class GUISkin : Object { public GUIStyle label = new GUIStyle(), button = new GUIStyle(); }
	public class GUIStyle { public int fontSize; public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(); }
	public class GUIStyleState { public Color textColor; public Texture2D background; }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>The nearest active BoxCollider in front of the ray's origin that the ray passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			foreach (var box in Engine.Active().Select(o => o.GetComponent<BoxCollider>()).Where(b => b != null))
			{
				Vector3 centre = box.transform.position, half = box.size * 0.5f;
				float distance = centre.z - half.z - ray.origin.z;
				if (Math.Abs(ray.origin.x - centre.x) <= half.x && Math.Abs(ray.origin.y - centre.y) <= half.y
					&& distance >= 0 && (hit.collider == null || distance < hit.distance))
					hit = new RaycastHit { collider = box, distance = distance, point = new Vector3(ray.origin.x, ray.origin.y, centre.z - half.z) };
			}
			return hit.collider != null;
		}
	}
}

// A plain stand-in for the Unity engine, which cannot be had here: only the members that the
// game's scripts and the example call, behaving as the engine does for those calls, and a small
// frame loop (EngineHost) for the example and the tests to drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public string tag;
		bool self = true;
		internal List<Component> components = new List<Component>();
		public Transform transform;

		// As in the engine, a new object belongs to the loaded scene.
		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.objects.Add(this);
		}
		public bool active { get { return self; } }
		public void SetActive(bool value) { self = value; }
		public bool activeInHierarchy { get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}
		/// <summary>
		/// Unlike Unity, a name holding '/' is not read as a hierarchy path here.
		/// </summary>
		public static GameObject Find(string name) { return EngineHost.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
		public static GameObject FindGameObjectWithTag(string tag) { return EngineHost.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		Transform up;
		List<Transform> children = new List<Transform>();
		/// <summary>
		/// Setting null throws here, where Unity detaches the object, and the old parent keeps this
		/// transform among its children, which Unity would remove.
		/// </summary>
		public Transform parent { get { return up; } set { up = value; value.children.Add(this); } }
		public IEnumerator GetEnumerator() { return children.GetEnumerator(); }
	}

	public class Texture { public string name; }
	public class AudioClip { public string name; }
	public class Material { public Texture mainTexture; }
	public class Renderer : Component { public Material material = new Material(); }

	public class AudioSource : Component {
		public AudioClip clip;
		/// <summary>
		/// Unity plays the clip's audio, while this only prints its name.
		/// </summary>
		public void Play() { Console.WriteLine("AudioSource plays " + clip.name); }
	}

	public class GUIText : Component {
		public string text;
		public int fontSize;
	}

	public class GUITexture : Component {
		public Texture texture;
		public Rect pixelInset;
		public bool enabled = true;
		// The transform's x and y are fractions of the screen; the inset is in pixels from there.
		public Rect GetScreenRect() {
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) {
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ", " + w + ")"; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 720 by 1280 and writable here; in Unity these come from the real display.
		/// </summary>
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Input {
		internal static bool down;
		public static Vector3 mousePosition;
		/// <summary>
		/// Only button 0 can ever report a press here, unlike Unity, which also reports buttons 1
		/// and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Set only by EngineHost.Frame to timeScale/60, and smoothDeltaTime always matches it,
		/// whereas Unity measures both per frame.
		/// </summary>
		public static float deltaTime;
		public static float smoothDeltaTime;
	}

	public static class AudioListener { public static float volume = 1; }

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// Kept in PlayerPrefs.txt in the working directory, one key=value line each.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> Read() {
			return File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
		}
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) {
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		// The level is loaded by whatever drives the frame loop, once the frame ends.
		public static void LoadLevel(string name) {
			Console.WriteLine("LoadLevel " + name);
			EngineHost.levelToLoad = name;
		}
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
		public void StartCoroutine(string methodName) { EngineHost.Step(this, (IEnumerator)EngineHost.Call(this, methodName)); }
		public void Invoke(string methodName, float time) { EngineHost.timers.Add(new EngineHost.Timer { owner = this, method = methodName, due = EngineHost.clock + time }); }
	}

	// Not the engine's API: the host's part of it, the loaded scene and its frame loop.
	public static class EngineHost {
		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
		}
		public static List<GameObject> objects = new List<GameObject>();
		public static string levelToLoad;
		internal static List<Timer> timers = new List<Timer>();
		internal static float clock;

		public static void Clear() {
			objects.Clear();
			timers.Clear();
		}

		// One frame of 1/60 s: Start once on each active behaviour, Update on active ones, then
		// due invokes and coroutine steps, all in game time that Time.timeScale scales.
		public static void Frame(bool mouseDown, Vector3 mouse) {
			Input.down = mouseDown;
			Input.mousePosition = mouse;
			Time.deltaTime = Time.smoothDeltaTime = Time.timeScale / 60f;
			clock += Time.deltaTime;
			MonoBehaviour[] behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started)) {
				b.started = true;
				Call(b, "Start");
			}
			foreach (MonoBehaviour b in behaviours)
				Call(b, "Update");
			foreach (Timer t in timers.Where(t => t.due <= clock).ToArray()) {
				timers.Remove(t);
				if (t.routine != null)
					Step(t.owner, t.routine);
				else
					Call(t.owner, t.method);
			}
			Input.down = false;
		}

		internal static object Call(MonoBehaviour b, string method) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A Start that returns IEnumerator runs only to its first yield here, while Unity
			// would run it on as a coroutine.
			return m == null ? null : m.Invoke(b, null);
		}

		internal static void Step(MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				timers.Add(new Timer { owner = owner, routine = routine, due = clock + (wait == null ? 0 : wait.seconds) });
			}
		}
	}
}

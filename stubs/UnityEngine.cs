// Stand-in for the Unity engine (UnityEngine), which is not here: only the members that the game's
// scripts call, plus Engine, the host's side (scenes, frames), which the console example drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, an object destroyed with its scene compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object o) { return base.Equals(o); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object FindObjectOfType (Type type) {
			return Engine.objects.Where(go => go.activeSelf).SelectMany(go => go.components).FirstOrDefault(type.IsInstanceOfType);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; }
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			Engine.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Only this object's own flag is set, since there is no hierarchy here; in Unity,
		/// deactivating a parent also deactivates its children.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			// The name is copied when the component is added, whereas in Unity a component's name
			// is its GameObject's name, so renaming the object renames it too.
			component.name = name;
			components.Add(component);
			return component;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method on every script of this object; an inactive object gets nothing.
		public void SendMessage (string methodName, object value = null) {
			if (!activeSelf)
				return;
			// A method that no script defines is passed over silently, while Unity's SendMessage
			// by default logs an error when it finds no receiver.
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<IEnumerator> routines = new List<IEnumerator>();

		// Runs the routine to its first yield; Engine.Frame resumes it.
		public void StartCoroutine (IEnumerator routine) {
			if (Engine.Step(routine))
				routines.Add(routine);
		}

		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		Vector3 angles;
		public Vector3 position;
		public Transform parent;

		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		public void Rotate (float x, float y, float z) { localEulerAngles = new Vector3(angles.x + x, angles.y + y, angles.z + z); }
		/// <summary>
		/// Only records the parent; unlike in Unity, the child does not then move with it.
		/// </summary>
		public void SetParent (Transform p) { parent = p; }
		static float Wrap (float angle) { return (angle % 360 + 360) % 360; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString () { return "(" + x.ToString("F1") + ", " + y.ToString("F1") + ", " + z.ToString("F1") + ")"; }
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	/// <summary>
	/// No physics runs here: constraints and freezeRotation are only stored.
	/// </summary>
	public class Rigidbody : Component {
		public bool freezeRotation;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component { }
	public class Canvas : Behaviour { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public AudioClip clip;
		public bool loop;
		/// <summary>
		/// Playing does nothing here, and no sound is made.
		/// </summary>
		public void Play () { }
		public void PlayOneShot (AudioClip clip, float volumeScale) { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public enum ScreenOrientation { LandscapeLeft = 3, Landscape = LandscapeLeft }

	public static class Screen {
		/// <summary>
		/// Setting the orientation does nothing here.
		/// </summary>
		public static ScreenOrientation orientation;
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time;
	}

	public static class Input {
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis (string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}
	}

	public static class Mathf {
		public static float Clamp (float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static int FloorToInt (float f) { return (int)Math.Floor(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine("Error: " + message); }
	}

	public enum RuntimePlatform { Android = 11 }

	public static class Application {
		public static int loadedLevel;
		/// <summary>
		/// Always Android, whatever the machine, unlike Unity, which reports the platform it runs
		/// on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static void LoadLevel (string name) {
			int index = Engine.scenes.FindIndex(scene => string.Equals(scene.Key, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0)
				Debug.LogError("Level '" + name + "' couldn't be loaded");
			else
				LoadLevel(index);
		}

		public static void LoadLevel (int index) { Engine.pending = index; }
		public static void OpenURL (string url) { Console.WriteLine("OpenURL: " + url); }

		public static void Quit () {
			Console.WriteLine("Application.Quit");
			Engine.quit = true;
		}
	}

	// PlayerPrefs, kept in the file that the host opens.
	public static class PlayerPrefs {
		static string file;
		static Dictionary<string, string> values = new Dictionary<string, string>();

		public static void Open (string path) {
			file = path;
			values = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]) : new Dictionary<string, string>();
		}

		public static int GetInt (string key) { return values.ContainsKey(key) ? int.Parse(values[key]) : 0; }
		public static string GetString (string key) { return values.ContainsKey(key) ? values[key] : ""; }
		public static void SetInt (string key, int value) { SetString(key, value.ToString()); }

		public static void SetString (string key, string value) {
			values[key] = value;
			// Every set rewrites the whole file at once, whereas Unity writes preferences to disk
			// on quit or on PlayerPrefs.Save.
			if (file != null)
				File.WriteAllLines(file, values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	public class WaitForSeconds {
		internal float until;
		public WaitForSeconds (float seconds) { until = Time.time + seconds; }
	}

	// A real HTTP GET, done at once: the frames are simulated.
	public class WWW {
		public string text, error;
		public bool isDone;

		public WWW (string url) {
			try {
				using (HttpClient client = new HttpClient()) {
					HttpResponseMessage response = client.GetAsync(url).Result;
					text = response.Content.ReadAsStringAsync().Result;
					if (!response.IsSuccessStatusCode)
						error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e.GetBaseException().Message;
			}
			isDone = true;
		}
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu (string menuName) { }
	}

	public class ExecuteInEditMode : Attribute { }

	// The host's side of the engine: the scenes in build order and the frame loop.
	public static class Engine {
		public const float step = 1f / 32;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static int pending = -1;
		public static bool quit;

		public static void AddScene (string name, Action build) { scenes.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void Advance (float seconds, Action physics = null) {
			for (float t = 0; t < seconds && !quit; t += step)
				Frame(physics);
		}

		// One frame: physics contacts, Start then Update of the active scripts, coroutines, then a pending scene load.
		public static void Frame (Action physics = null) {
			// A fixed step of 1/32 s scaled by timeScale, where Unity's step varies with the frame
			// rate; at timeScale 0, deltaTime is 0.
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			if (physics != null)
				physics();
			foreach (MonoBehaviour script in Scripts().Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start", null);
			}
			foreach (MonoBehaviour script in Scripts().Where(s => s.started))
				Call(script, "Update", null);
			foreach (MonoBehaviour script in objects.SelectMany(go => go.components).OfType<MonoBehaviour>().ToList())
				foreach (IEnumerator routine in script.routines.ToList())
					if (Ready(routine.Current) && !Step(routine))
						script.routines.Remove(routine);
			if (pending >= 0) {
				// Every object is destroyed on a load, since there is no DontDestroyOnLoad here as
				// there is in Unity.
				foreach (Object dead in objects.Concat<Object>(objects.SelectMany(go => go.components)))
					dead.destroyed = true;
				objects = new List<GameObject>();
				Application.loadedLevel = pending;
				pending = -1;
				scenes[Application.loadedLevel].Value();
			}
		}

		static List<MonoBehaviour> Scripts () {
			return objects.Where(go => go.activeSelf).SelectMany(go => go.components).OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
		}

		static bool Ready (object current) {
			WaitForSeconds wait = current as WaitForSeconds;
			WWW www = current as WWW;
			return wait != null ? Time.time >= wait.until : www == null || www.isDone;
		}

		internal static bool Step (IEnumerator routine) {
			try {
				return routine.MoveNext();
			} catch (Exception e) {
				Debug.LogError(e);
				return false;
			}
		}

		// As in Unity, a script's exception is logged and the frame goes on.
		internal static void Call (MonoBehaviour script, string methodName, object value) {
			MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}
	}
}

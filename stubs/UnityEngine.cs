// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Advertisements): not Unity, only the members the game's scripts call, and Engine, the
// part that loads scenes and runs the scripts frame by frame as Unity does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => (object) o != null && !o.destroyed;

		// Only GameObjects are instantiated: the clone and its children go into the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var copy = ((GameObject) original).Clone ();
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Destroy takes effect at once in this stub, while Unity delays the actual destruction
		/// until the end of the current frame.
		/// </summary>
		public static void Destroy (Object o) {
			if (o is GameObject g) {
				foreach (var child in g.transform.children.ToList ()) Destroy (child.gameObject);
				foreach (var c in g.components) c.destroyed = true;
				g.transform.parent = null;
				Engine.scene.Remove (g);
			}
			o.destroyed = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		/// <summary>
		/// Unlike Unity, adding a script here does not call its Awake; only Start runs, on the next
		/// frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) => Engine.scene.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);

		internal GameObject Clone () {
			var copy = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			copy.components.AddRange (components.Skip (1).Select (c => c.CopyTo (copy)));
			foreach (var child in transform.children) child.gameObject.Clone ().transform.parent = copy.transform;
			copy.transform.position = transform.position;
			copy.transform.rotation = transform.rotation;
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		internal Component CopyTo (GameObject owner) {
			var c = (Component) MemberwiseClone ();
			c.gameObject = owner;
			if (c is MonoBehaviour m) m.started = false;
			return c;
		}
	}

	// Positions are world positions: a child keeps its own when its parent is set, as in Unity.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = new Quaternion (0, 0, 0, 1);
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Transform GetChild (int index) => children[index];
		public int childCount => children.Count;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public static void print (object message) => Console.WriteLine (message);
		public void Invoke (string methodName, float time) => Engine.timers.Add ((this, Engine.now + time, methodName, null));

		public void StartCoroutine (string methodName) => Engine.Step (this, (IEnumerator) Engine.Call (this, methodName));
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds (float seconds) => this.seconds = seconds;
	}

	public class SerializeField : Attribute { }
	public class Collider : Component { }
	public class Rigidbody : Component { public bool useGravity = true; }
	public class Material : Object { public Vector2 mainTextureOffset; }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>
		/// The clip is not played; the stub only prints its name, which the tests search the log
		/// for.
		/// </summary>
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("plays " + clip.name);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => new Vector3 (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t), Mathf.Lerp (a.z, b.z, t));
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) {
			var q = new Quaternion (Mathf.Lerp (a.x, b.x, t), Mathf.Lerp (a.y, b.y, t), Mathf.Lerp (a.z, b.z, t), Mathf.Lerp (a.w, b.w, t));
			var length = MathF.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / length, q.y / length, q.z / length, q.w / length);
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) => a + (b - a) * Math.Clamp (t, 0f, 1f);
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static void LoadLevel (int index) => Engine.pending = index;
		public static void LoadLevel (string name) => Engine.pending = Engine.scenes.FindIndex (s => s.name == name);
	}

	// Kept as KEY=VALUE lines in the file named by PlayerPrefs.file, so progress survives a restart.
	public static class PlayerPrefs {
		public static string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read () => File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Read ().GetValueOrDefault (key);

		public static void SetInt (string key, int value) {
			var prefs = Read ();
			prefs[key] = value;
			File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
		}
	}

	// Runs the scripts as Unity's player does. The host lists the scenes in build order.
	public static class Engine {
		public static List<(string name, Action build)> scenes = new List<(string name, Action build)> ();
		public static List<GameObject> scene = new List<GameObject> ();
		internal static List<(MonoBehaviour owner, double at, string method, IEnumerator routine)> timers = new List<(MonoBehaviour, double, string, IEnumerator)> ();
		internal static int pending = -1;
		internal static double now;
		static float fixedTime;
		const float fixedStep = 0.02f;

		// The enabled scripts on shown objects.
		internal static IEnumerable<MonoBehaviour> Scripts () => scene.ToList ().Where (g => g.activeInHierarchy)
			.SelectMany (g => g.components.OfType<MonoBehaviour> ()).Where (s => s && s.enabled);

		// A scene asked for during the last frame loads before this frame's scripts run; statics
		// and Time.timeScale stay.
		public static void Frame (float seconds) {
			if (pending >= 0) {
				foreach (var g in scene.ToList ()) Object.Destroy (g);
				timers.Clear ();
				Application.loadedLevel = pending;
				pending = -1;
				scenes[Application.loadedLevel].build ();
			}
			while (Scripts ().FirstOrDefault (s => !s.started) is MonoBehaviour script) {
				script.started = true;
				Call (script, "Start");
			}
			for (fixedTime += seconds * Time.timeScale; fixedTime >= fixedStep; fixedTime -= fixedStep) {
				Time.deltaTime = fixedStep;
				foreach (var s in Scripts ().Where (s => s.started)) Call (s, "FixedUpdate");
			}
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (var s in Scripts ().Where (s => s.started)) Call (s, "Update");
			foreach (var t in timers.Where (t => t.at <= now).ToList ()) {
				timers.Remove (t);
				if (!t.owner) continue;
				if (t.method != null) Call (t.owner, t.method);
				else Step (t.owner, t.routine);
			}
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			try {
				if (routine.MoveNext ())
					timers.Add ((owner, now + (routine.Current is WaitForSeconds w ? w.seconds : 0), null, routine));
			} catch (Exception e) {
				Console.WriteLine (e);
			}
		}

		// Calls a script's method by name, if it has one; what it throws is printed, as Unity logs it.
		public static object Call (object target, string method, params object[] args) {
			try {
				return target.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException);
				return null;
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour { public float fillAmount = 1; }
	public class Text : Behaviour { public string text = ""; }
	public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement { }
namespace UnityEngine.Advertisements { }

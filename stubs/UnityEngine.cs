// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only
// the members the scripts, the example and the tests call. Engine plays the player's main loop:
// scenes by build index, the frame loop and Invoke on scaled time. No rendering, physics or audio.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public static class Engine {
		// Lays out the scene of a build index; the host hands it in.
		public static Action<int> Layout;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static int next = -1;
		internal static AsyncOperation async;

		public static void Load (int index) {
			objects.Clear ();
			invokes.Clear ();
			next = -1;
			async = null;
			Application.loadedLevel = index;
			Layout (index);
		}

		public static void Frame () {
			if (next >= 0)
				Load (next);
			else if (async != null && async.allowSceneActivation)
				Load (async.index);
			Run (null);
			Run ("Update");
			foreach (var i in invokes.Where (i => Time.time >= i.time).ToList ()) {
				invokes.Remove (i);
				Call (i.target, i.method);
			}
			Run ("LateUpdate");
			Time.time += Time.deltaTime;
		}

		public static IEnumerable<MonoBehaviour> Behaviours () {
			return objects.SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToList ();
		}

		// Start runs once before the first Update of a behaviour active in the scene.
		static void Run (string method) {
			foreach (var b in Behaviours ().Where (b => b.gameObject.activeInHierarchy)) {
				if (!b.started) {
					b.started = true;
					Call (b, "Start");
				}
				if (method != null)
					Call (b, method);
			}
		}

		internal static void Wake (GameObject o) {
			if (!o.activeInHierarchy)
				return;
			foreach (var b in o.GetComponents<MonoBehaviour> ().Where (b => !b.awoken)) {
				b.awoken = true;
				Call (b, "Awake");
			}
			for (int i = 0; i < o.transform.childCount; i++)
				Wake (o.transform.GetChild (i).gameObject);
		}

		// A script's exception is printed and the frame goes on.
		public static void Call (object target, string method, params object[] args) {
			try {
				target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine (e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}
	}

	public class GameObject {
		public string name;
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			components.Add (transform = new Transform { gameObject = this });
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only Awake runs on activation here; Unity also calls OnEnable, and OnDisable on
		/// deactivation, neither of which this stub ever calls.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
			Engine.Wake (this);
		}

		// As Unity's serializer does, fields of serializable classes start as new instances.
		public T AddComponent<T> () where T : Component, new () {
			var c = new T { gameObject = this };
			foreach (var f in typeof (T).GetFields ())
				if (f.FieldType.IsDefined (typeof (SerializableAttribute), false) && f.FieldType.GetConstructor (Type.EmptyTypes) != null && f.GetValue (c) == null)
					f.SetValue (c, Activator.CreateInstance (f.FieldType));
			components.Add (c);
			Engine.Wake (this);
			return c;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add ((this, methodName, Time.time + time));
		}
	}

	public class Transform : Component {
		public Vector3 position;
		// Of the rotation, only the local right axis is kept: RotateAround turns it too.
		public Vector3 right { get; private set; } = Vector3.right;
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform> ();

		public int childCount => children.Count;
		public Transform GetChild (int index) => children[index];

		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			position = point + Rotate (position - point, axis, angle);
			right = Rotate (right, axis, angle);
		}

		static Vector3 Rotate (Vector3 v, Vector3 axis, float angle) {
			float a = angle * MathF.PI / 180, c = MathF.Cos (a);
			return v * c + Vector3.Cross (axis, v) * MathF.Sin (a) + axis * (Vector3.Dot (axis, v) * (1 - c));
		}
	}

	public class RectTransform : Transform { }

	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 right => new Vector3 (1, 0, 0);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static Vector3 Cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public override string ToString () => string.Format (CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
	}

	public static class Time {
		public static float timeScale = 1;
		public static float time;
		// Each frame lasts 0.02 s of unscaled time.
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode { Mouse0, Mouse1 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	// Keys, axes and touches are set by the host.
	public static class Input {
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];
		public static bool GetKey (KeyCode key) => keys.Contains (key);
		/// <summary>
		/// Returns the host's value with no smoothing and 0 for an unknown axis, whereas Unity
		/// smooths key axes and throws for an axis that is not set up.
		/// </summary>
		public static float GetAxis (string axisName) => axes.GetValueOrDefault (axisName);
	}

	public struct AnimatorStateInfo {
		internal string tag;
		public bool IsTag (string tag) => this.tag == tag;
	}

	// Each state is named by its tag; only layer 0 is kept.
	public class Animator : Component {
		public bool applyRootMotion;
		public string state;
		public Dictionary<string, object> parameters = new Dictionary<string, object> ();
		public void Play (string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo { tag = state };
		public void SetInteger (string name, int value) { parameters[name] = value; }
		public void SetBool (string name, bool value) { parameters[name] = value; }
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Pause () { isPlaying = false; }
	}

	public class AsyncOperation {
		public bool allowSceneActivation = true;
		internal int index;
	}

	public static class Application {
		public static int loadedLevel { get; internal set; }
		public static event Action quitting;
		public static void LoadLevel (int index) { SceneManager.LoadScene (index); }
		/// <summary>
		/// Prints the URL instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		/// <summary>
		/// Unlike Unity's player, nothing stops here; the quitting event is the host's only signal
		/// to end.
		/// </summary>
		public static void Quit () {
			Console.WriteLine ("Quit");
			quitting?.Invoke ();
		}
	}

	// Kept in PlayerPrefs.txt in the working folder, one KEY=VALUE a line, written on each change.
	public static class PlayerPrefs {
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs => prefs ??= File.Exists (path)
			? File.ReadLines (path).ToDictionary (l => l.Substring (0, l.LastIndexOf ('=')), l => int.Parse (l.Substring (l.LastIndexOf ('=') + 1)))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) => Prefs.GetValueOrDefault (key);

		public static void SetInt (string key, int value) {
			Prefs[key] = value;
			// Unity writes prefs to disk on Save or on quit instead of on every SetInt.
			File.WriteAllLines (path, Prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			Prefs.Clear ();
			File.Delete (path);
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}
}

namespace UnityEngine.SceneManagement {
	// Scenes switch at the start of the next frame; an async load waits for allowSceneActivation.
	public static class SceneManager {
		public static void LoadScene (int sceneBuildIndex) { Engine.next = sceneBuildIndex; }
		public static AsyncOperation LoadSceneAsync (int sceneBuildIndex) => Engine.async = new AsyncOperation { index = sceneBuildIndex };
	}
}

namespace UnityEngine.UI {
	public class Image : Component {
		float fill = 1;
		public float fillAmount { get => fill; set => fill = Math.Clamp (value, 0, 1); }
	}

	public class Button : Component {
		public bool interactable = true;
	}

	public class Text : Component {
		public string text = "";
	}
}

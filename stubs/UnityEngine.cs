// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): only the members that the scripts and
// their host call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// OnDestroy runs at once; the object stays in the hierarchy but gets no more messages.
		public static void Destroy (Object obj) { ((GameObject)obj).Kill (); }
	}

	public class GameObject : Object {
		public bool activeSelf = true;
		public Transform transform;
		public GameObject gameObject { get { return this; } }
		List<Component> components = new List<Component> ();
		bool destroyed;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () {
			foreach (Component c in components) if (c is T t) return t;
			return default (T);
		}

		public T GetComponentInParent<T> () {
			T c = GetComponent<T> ();
			return c != null || transform.parent == null ? c : transform.parent.gameObject.GetComponentInParent<T> ();
		}

		// Calls the named method, private ones too, on this active object and its active children.
		public void BroadcastMessage (string methodName, object value = null) {
			if (!activeSelf || destroyed) return;
			Call (methodName, value);
			foreach (Transform child in transform.children.ToArray ()) child.gameObject.BroadcastMessage (methodName, value);
		}

		void Call (string methodName, object value) {
			foreach (Component c in components.ToArray ()) {
				MethodInfo m = c.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				m?.Invoke (c, m.GetParameters ().Length == 0 ? null : new object[] { value });
			}
		}

		internal void Kill () {
			if (destroyed) return;
			foreach (Transform child in transform.children) child.gameObject.Kill ();
			Call ("OnDestroy", null);
			destroyed = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour { }

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform = value;
				value.children.Add (this);
			}
		}

		public Quaternion rotation { get { return new Quaternion (eulerAngles); } }

		public void LookAt (Transform target) { LookAt (target.position); }

		// Turns the forward axis, z, towards the point, with no roll.
		public void LookAt (Vector3 point) {
			double dx = point.x - position.x, dy = point.y - position.y, dz = point.z - position.z;
			eulerAngles = new Vector3 (Wrap (Degrees (-Math.Atan2 (dy, Math.Sqrt (dx * dx + dz * dz)))), Wrap (Degrees (Math.Atan2 (dx, dz))), 0);
		}

		// Adds the angles: exact for a turn about one axis, all that this stand-in needs.
		public void Rotate (Vector3 angles) {
			eulerAngles = new Vector3 (Wrap (eulerAngles.x + angles.x), Wrap (eulerAngles.y + angles.y), Wrap (eulerAngles.z + angles.z));
		}

		static float Degrees (double radians) { return (float)(radians * 180 / Math.PI); }
		static float Wrap (float degrees) { return (degrees % 360 + 360) % 360; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static float Distance (Vector3 a, Vector3 b) {
			float dx = b.x - a.x, dy = b.y - a.y, dz = b.z - a.z;
			return (float)Math.Sqrt (dx * dx + dy * dy + dz * dz);
		}

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			float d = Distance (current, target), k = maxDistanceDelta / d;
			if (d <= maxDistanceDelta) return target;
			return new Vector3 (current.x + (target.x - current.x) * k, current.y + (target.y - current.y) * k, current.z + (target.z - current.z) * k);
		}
	}

	public struct Quaternion {
		public float x, y, z;

		// From Euler angles in degrees, turned in Unity's order: z, x, then y.
		internal Quaternion (Vector3 e) {
			double h = Math.PI / 360, cx = Math.Cos (e.x * h), sx = Math.Sin (e.x * h);
			double cy = Math.Cos (e.y * h), sy = Math.Sin (e.y * h), cz = Math.Cos (e.z * h), sz = Math.Sin (e.z * h);
			x = (float)(cy * sx * cz + sy * cx * sz);
			y = (float)(sy * cx * cz - cy * sx * sz);
			z = (float)(cy * cx * sz - sy * sx * cz);
		}
	}

	// No sound here: Play only marks the source as playing.
	public class AudioSource : Behaviour {
		public bool isPlaying;
		public void Play () { isPlaying = true; }
	}

	public class Animator : Behaviour {
		public string state;
		public void Play (string stateName) { state = stateName; }
	}

	public class Camera : Behaviour { }

	public class Collider : Component { }

	public class Sprite : Object { }

	public class Time {
		public static float timeScale = 1;
		// A fixed frame of 0.02 s, scaled: a timeScale of 0 freezes movement.
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static int GetInt (string key, int defaultValue) { return ints.GetValueOrDefault (key, defaultValue); }
		public static void DeleteAll () { ints.Clear (); }
	}

	public class Application {
		public static int loadedLevel;
		// Raised by LoadLevel until the host has built the scene.
		public static bool isLoadingLevel;

		public static void LoadLevel (int index) {
			loadedLevel = index;
			isLoadingLevel = true;
		}

		public static void OpenURL (string url) { Console.WriteLine ("Application.OpenURL: " + url); }
		public static void Quit () { Console.WriteLine ("Application.Quit: the game would close"); }
	}

	public enum KeyCode { None, Escape }

	public class Input {
		// Set by the host: the key that went down this frame.
		public static KeyCode keyDown;
		public static bool GetKeyDown (KeyCode key) { return key == keyDown; }
	}
}

namespace UnityEngine.UI {

	public class Image : MonoBehaviour {
		public Sprite sprite;
	}

	public class Text : MonoBehaviour {
		public string text;
	}
}

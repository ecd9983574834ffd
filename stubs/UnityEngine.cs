// Stand-in for the game engine (UnityEngine), not the engine itself: only the members the scripts in
// src/ use, plus Engine, a small loop that creates components and plays frames the way the engine
// calls scripts. No physics simulation and no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }
	public enum WrapMode { Once = 1, Loop = 2 }
	[Flags] public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionZ = 8, FreezeRotation = 112 }

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static float Distance (Vector3 a, Vector3 b) { return (float)Math.Sqrt (Dot (a - b, a - b)); }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	/// <summary>
	/// A rotation; Euler angles in degrees, applied as roll (Z), then pitch (X), then yaw (Y).
	/// </summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var u = new Vector3 (q.x, q.y, q.z);
			var t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }

		public static Quaternion Euler (float x, float y, float z)
		{
			return Axis (0, 1, 0, y) * Axis (1, 0, 0, x) * Axis (0, 0, 1, z);
		}

		static Quaternion Axis (float x, float y, float z, float degrees)
		{
			double half = degrees * Math.PI / 360, s = Math.Sin (half);
			return new Quaternion ((float)(x * s), (float)(y * s), (float)(z * s), (float)Math.Cos (half));
		}

		public Vector3 eulerAngles {
			get {
				double pitch = Math.Asin (Math.Max (-1, Math.Min (1, 2 * (w * x - y * z))));
				double yaw = Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				double roll = Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3 (Degrees (pitch), Degrees (yaw), Degrees (roll));
			}
		}

		static float Degrees (double radians) { return (float)((radians * 180 / Math.PI + 360) % 360); }

		/// <summary>
		/// Looks along forward with Y up; a zero vector gives the identity.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward)
		{
			if (forward.x == 0 && forward.y == 0 && forward.z == 0)
				return identity;
			double flat = Math.Sqrt (forward.x * forward.x + forward.z * forward.z);
			return Euler ((float)(Math.Atan2 (-forward.y, flat) * 180 / Math.PI), (float)(Math.Atan2 (forward.x, forward.z) * 180 / Math.PI), 0);
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t)
		{
			t = Math.Max (0, Math.Min (1, t));
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if (dot < 0) {
				b = new Quaternion (-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double wa = 1 - t, wb = t;
			if (dot < 0.9995) {
				double angle = Math.Acos (dot), sin = Math.Sin (angle);
				wa = Math.Sin ((1 - t) * angle) / sin;
				wb = Math.Sin (t * angle) / sin;
			}
			var q = new Quaternion ((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
			var n = (float)Math.Sqrt (q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion (q.x / n, q.y / n, q.z / n, q.w / n);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color red { get { return new Color { r = 1, a = 1 }; } }
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator LayerMask (int value) { return new LayerMask { value = value }; }
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void DrawLine (Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>
	/// The host presses a key or a mouse button for the next frame; GetKeyDown and
	/// GetMouseButtonDown answer true in that frame only.
	/// </summary>
	public static class Input
	{
		static List<object> next = new List<object> (), now = new List<object> ();
		public static void PressKey (KeyCode key) { next.Add (key); }
		public static void PressMouseButton (int button) { next.Add (button); }
		public static bool GetKeyDown (KeyCode key) { return now.Contains (key); }
		public static bool GetMouseButtonDown (int button) { return now.Contains (button); }
		internal static void NextFrame () { now = next; next = new List<object> (); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue = 0) { int value; return ints.TryGetValue (key, out value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static bool HasKey (string key) { return ints.ContainsKey (key); }
		public static void Save () { }
		public static void DeleteAll () { ints.Clear (); }
	}

	/// <summary>
	/// Scenes are not built here: a load only records and logs the scene asked for.
	/// </summary>
	public static class Application
	{
		public static int loadedLevel;
		public static bool quitRequested;
		public static string openedURL;

		public static void LoadLevel (string name)
		{
			SceneManager.requestedScene = name;
			Debug.Log ("LoadLevel " + name);
		}

		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			LoadLevel ("#" + index);
		}

		public static void Quit ()
		{
			quitRequested = true;
			Debug.Log ("Quit");
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
			Debug.Log ("OpenURL " + url);
		}
	}

	public class GameObject
	{
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		bool active = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }

		public void SetActive (bool value)
		{
			if (value && !active) {
				active = true;
				foreach (var c in components.ToArray ())
					Engine.Enable (c);
			}
			active = value;
		}

		/// <summary>
		/// A Transform, such as a RectTransform, takes the place of the object's transform.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			if (c is Transform) {
				components.Remove (transform);
				transform = c as Transform;
			}
			components.Add (c);
			if (active)
				Engine.Enable (c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (var c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		internal IEnumerable<MonoBehaviour> Behaviours ()
		{
			foreach (var c in components.ToArray ())
				if (c is MonoBehaviour)
					yield return (MonoBehaviour)c;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (o => o.active && o.tag == tag);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	/// <summary>
	/// Children keep their own positions: there is no hierarchy math.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public Transform FindChild (string name) { return children.Find (c => c.name == name); }
		public int GetSiblingIndex () { return parentTransform == null ? 0 : parentTransform.children.IndexOf (this); }
		public Vector3 TransformDirection (float x, float y, float z) { return rotation * new Vector3 (x, y, z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition, sizeDelta;
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 position { get { return transform.position; } }
		public void MovePosition (Vector3 position) { transform.position = position; }
	}

	/// <summary>
	/// A sphere of radius around its object's position.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest collider of an active object that the ray enters; one it starts inside is not hit.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			var d = direction * (1 / Vector3.Distance (direction, new Vector3 ()));
			float nearest = float.MaxValue;
			foreach (var o in Engine.objects) {
				var c = o.GetComponent<Collider> ();
				if (c == null || !o.activeSelf)
					continue;
				var from = origin - c.transform.position;
				float b = Vector3.Dot (from, d), inside = Vector3.Dot (from, from) - c.radius * c.radius;
				if (inside <= 0 || b >= 0 || b * b < inside)
					continue;
				float t = -b - (float)Math.Sqrt (b * b - inside);
				if (t < nearest) {
					nearest = t;
					hit.point = origin + d * t;
					hit.collider = c;
				}
			}
			return hit.collider != null;
		}
	}

	public class Camera : Component
	{
		public static Camera main {
			get {
				var o = GameObject.FindGameObjectWithTag ("MainCamera");
				return o == null ? null : o.GetComponent<Camera> ();
			}
		}
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public int layer;
	}

	/// <summary>
	/// Clip states are made on first use; CrossFade makes a clip the playing one.
	/// </summary>
	public class Animation : Component
	{
		public WrapMode wrapMode;
		public string playing;
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		public AnimationState this [string name] {
			get {
				if (!states.ContainsKey (name))
					states [name] = new AnimationState { wrapMode = wrapMode };
				return states [name];
			}
		}

		public void CrossFade (string name) { playing = name; }
		public void Stop () { playing = null; }
	}

	public class AudioClip
	{
	}

	public class AudioSource : Component
	{
		public int plays;
		public void PlayOneShot (AudioClip clip, float volumeScale) { plays++; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Mathf
	{
		public static int Max (int a, int b) { return a > b ? a : b; }
	}

	public class Sprite
	{
	}

	public class WaitForEndOfFrame
	{
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add (new Engine.Invocation { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		/// <summary>
		/// Runs the routine up to its first yield now; it goes on at the end of each frame.
		/// </summary>
		public void StartCoroutine (IEnumerator routine) { Engine.Step (routine); }

		public static void print (object message) { Debug.Log (message); }
	}

	/// <summary>
	/// The engine's loop, as the host plays it: Frame plays one frame, Reset starts a new game.
	/// </summary>
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due, repeat;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Invocation> invokes = new List<Invocation> ();
		static List<IEnumerator> endOfFrame = new List<IEnumerator> ();

		/// <summary>
		/// Destroys the scene's objects (OnDestroy for each behaviour that woke) and drops its timers
		/// and coroutines; saved settings and time go on.
		/// </summary>
		public static void UnloadScene ()
		{
			foreach (var o in objects.ToArray ())
				foreach (var b in o.Behaviours ())
					if (b.awoken)
						Send (b, "OnDestroy");
			objects.Clear ();
			invokes.Clear ();
			endOfFrame.Clear ();
		}

		public static void Reset ()
		{
			UnloadScene ();
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			PlayerPrefs.DeleteAll ();
			Input.NextFrame ();
			Input.NextFrame ();
			AudioListener.pause = Application.quitRequested = false;
			Application.loadedLevel = 0;
			Application.openedURL = SceneManager.requestedScene = null;
		}

		/// <summary>
		/// Start once before a component's first Update, then Update, then the due Invoke callbacks,
		/// then the coroutines waiting for the end of the frame.
		/// </summary>
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame ();
			var live = new List<MonoBehaviour> ();
			foreach (var o in objects.ToArray ())
				if (o.activeSelf)
					live.AddRange (o.Behaviours ());
			foreach (var b in live)
				if (!b.started) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (var b in live)
				if (b.gameObject.activeSelf)
					Send (b, "Update");
			foreach (var i in invokes.ToArray ())
				if (i.due <= Time.time) {
					if (i.repeat > 0)
						i.due += i.repeat;
					else
						invokes.Remove (i);
					Send (i.target, i.method);
				}
			var waiting = endOfFrame.ToArray ();
			endOfFrame.Clear ();
			foreach (var routine in waiting)
				Step (routine);
		}

		/// <summary>
		/// Plays frames of the given length for about the given time.
		/// </summary>
		public static void Play (float seconds, float frame = 0.02f)
		{
			for (float t = 0; t < seconds; t += frame)
				Frame (frame);
		}

		public static void SendApplicationPause (bool paused)
		{
			foreach (var o in objects.ToArray ())
				if (o.activeSelf)
					foreach (var b in o.Behaviours ())
						Send (b, "OnApplicationPause", paused);
		}

		/// <summary>
		/// Awake once, when the object is first active, then OnEnable.
		/// </summary>
		internal static void Enable (Component c)
		{
			var b = c as MonoBehaviour;
			if (b == null)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Send (b, "Awake");
			}
			Send (b, "OnEnable");
		}

		internal static void Step (IEnumerator routine)
		{
			if (routine.MoveNext ())
				endOfFrame.Add (routine);
		}

		/// <summary>
		/// Calls a message by name, private methods included; a component without one is skipped.
		/// </summary>
		static void Send (MonoBehaviour b, string message, params object[] args)
		{
			var m = b.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : args, null);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// The scene last asked for: its name, or "#" and its build index.
	/// </summary>
	public static class SceneManager
	{
		public static string requestedScene;
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text = "";
		public int fontSize = 14, resizeTextMinSize = 10, resizeTextMaxSize = 40;
		public bool resizeTextForBestFit;
		public TextGenerator cachedTextGenerator { get { return new TextGenerator { owner = this }; } }
	}

	public class TextGenerator
	{
		internal Text owner;

		/// <summary>
		/// The largest size from min to max at which the characters, each half the size wide, fit the
		/// box's width.
		/// </summary>
		public int fontSizeUsedForBestFit {
			get {
				float width = owner.GetComponent<RectTransform> ().sizeDelta.x;
				int size = owner.resizeTextMaxSize;
				while (size > owner.resizeTextMinSize && owner.text.Length * size / 2f > width)
					size--;
				return size;
			}
		}
	}
}

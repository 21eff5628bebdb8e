// A plain stand-in for the Unity engine: only what the game's scripts call, plus the host's calls
// (Time.Frame, Input.Press, PlayerPrefs.Reload) that the example and the tests use to play Unity's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// A copy by name, tag and position, as a new live object.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			return copy;
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> live = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			live.Add(this);
		}

		internal bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Deactivating stops the coroutines of its behaviours, as in Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value) foreach (MonoBehaviour b in components.OfType<MonoBehaviour>()) b.routines.Clear();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Call("Awake");
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToList()) c.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.components.OfType<T>().Concat(transform.children.Where(t => t.gameObject.activeSelf).SelectMany(t => t.GetComponentsInChildren<T>())).ToArray();
		public bool CompareTag(string tag) => gameObject.tag == tag;

		/// <summary>
		/// Unity's messages are private methods, so they are found by name.
		/// </summary>
		internal void Call(string methodName, params object[] args)
		{
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();

		public void SetParent(Transform p)
		{
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal List<(IEnumerator routine, float until)> routines = new List<(IEnumerator, float)>();

		/// <summary>
		/// Runs the routine to its first yield now; Time.Frame resumes it once its wait is over.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Step(routine);

		void Step(IEnumerator routine)
		{
			if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal void Resume()
		{
			foreach (var r in routines.Where(r => r.until <= Time.time).ToList())
			{
				routines.Remove(r);
				Step(r.routine);
			}
		}

		public static void print(object message) => Console.WriteLine(message);
	}

	public class WaitForSeconds {
		public readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public const float step = 0.02f;
		public static float deltaTime, time, timeScale = 1;

		/// <summary>
		/// The host's frame: Start once for each new behaviour, then Update, then the coroutines
		/// whose wait is over.
		/// </summary>
		public static void Frame()
		{
			deltaTime = step * timeScale;
			time += deltaTime;
			List<MonoBehaviour> running = GameObject.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
			foreach (MonoBehaviour b in running.Where(b => !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in running) b.Call("Update");
			foreach (MonoBehaviour b in running) b.Resume();
			Input.held.Clear();
		}
	}

	public enum KeyCode { LeftShift }

	public static class Input {
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		/// <summary>The host's key press: held down for the next frame.</summary>
		public static void Press(KeyCode key) => held.Add(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key);
	}

	public record struct Vector3(float x, float y, float z) {
		public static readonly Vector3 zero = new Vector3(0, 0, 0), up = new Vector3(0, 1, 0);
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public static class Mathf {
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
	}

	public record struct Color(float r, float g, float b, float a) {
		public static readonly Color white = new Color(1, 1, 1, 1), grey = new Color(0.5f, 0.5f, 0.5f, 1);
	}

	public record struct Color32(byte r, byte g, byte b, byte a) {
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class Collider : Component { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		/// <summary>The sound device's stand-in: prints a line naming the clip.</summary>
		public void Play() => Console.WriteLine("AudioSource: play " + clip.name);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>
	/// Kept in memory, read at first use from PlayerPrefs.txt (key=value lines) in the working
	/// directory and written there by Save.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;
		static Dictionary<string, string> Prefs => prefs ??= KeyValueFile.Read(file);

		/// <summary>The host's call: forgets what is in memory, as a new run of the program would.</summary>
		public static void Reload() => prefs = null;
		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static string GetString(string key, string defaultValue = "") => Prefs.GetValueOrDefault(key, defaultValue);
		public static void SetString(string key, string value) => Prefs[key] = value;
		public static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	static class KeyValueFile {
		internal static Dictionary<string, string> Read(string path) => File.Exists(path) ? File.ReadLines(path).Where(l => l.Contains('=')).Select(l => l.Split('=', 2)).ToDictionary(p => p[0].Trim(), p => p[1].Trim()) : new Dictionary<string, string>();
	}

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class TextArea : Attribute { }
	public class RequireComponent : Attribute {
		public RequireComponent(Type type) { }
	}
}

// Stand-in for the Unity engine: a plain engine with no rendering that runs the game's scripts.
// It holds only the members the scripts, the start and the tests call; Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		/// <summary>
		/// Copies a prefab with its components and their field values; the copy wakes like any new
		/// object of the scene.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject prefab = (GameObject)original;
			GameObject copy = new GameObject(prefab.name, true);
			copy.activeSelf = false;
			copy.transform.position = position;
			copy.transform.localScale = prefab.transform.localScale;
			foreach (Component component in prefab.components.Skip(1)) {
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.add(clone);
			}
			copy.SetActive(prefab.activeSelf);
			return copy;
		}

		public static void Destroy(Object obj) {
			GameObject gameObject = (GameObject)obj;
			gameObject.inScene = false;
			Engine.objects.Remove(gameObject);
			Engine.routines.RemoveAll(routine => routine.owner.gameObject == gameObject);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		internal void call(string method) {
			MethodInfo found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			found?.Invoke(this, null);
		}

		public void StartCoroutine(IEnumerator routine) {
			Engine.resume(new Engine.Routine { owner = this, body = routine });
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		internal bool inScene;
		public Transform transform;
		public bool activeSelf { get; internal set; }

		public GameObject(string name) : this(name, true) {
		}

		internal GameObject(string name, bool inScene) {
			this.name = name;
			this.inScene = inScene;
			if (inScene) {
				Engine.objects.Add(this);
			}
			transform = AddComponent<Transform>();
			activeSelf = true;
		}

		/// <summary>
		/// Awake (the first time) and OnEnable run as the object is turned on, OnDisable as it is
		/// turned off, which also stops its coroutines. Prefabs are never woken.
		/// </summary>
		public void SetActive(bool value) {
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			if (!inScene) {
				return;
			}
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				if (value) {
					wake(behaviour);
				} else {
					Engine.routines.RemoveAll(routine => routine.owner == behaviour);
					behaviour.call("OnDisable");
				}
			}
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			add(component);
			return component;
		}

		internal void add(Component component) {
			components.Add(component);
			if (component is MonoBehaviour behaviour) {
				behaviour.awoken = behaviour.started = false;
				if (inScene) {
					Engine.behaviours.Add(behaviour);
					if (activeSelf) {
						wake(behaviour);
					}
				}
			}
		}

		static void wake(MonoBehaviour behaviour) {
			if (!behaviour.awoken) {
				behaviour.awoken = true;
				behaviour.call("Awake");
			}
			behaviour.call("OnEnable");
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;

		public void Rotate(float x, float y, float z) {
			eulerAngles = new Vector3((eulerAngles.x + x) % 360, (eulerAngles.y + y) % 360, (eulerAngles.z + z) % 360);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion();
	}

	public static class Mathf {
		public static float Abs(float value) {
			return Math.Abs(value);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static void InitState(int seed) {
			generator = new System.Random(seed);
		}

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max) {
			return generator.Next(min, max);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>
	/// The mouse as the host sets it for a frame.
	/// </summary>
	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, held, up;

		public static void setMouse(float x, float y, bool button) {
			mousePosition = new Vector3(x, y, 0);
			down = button && !held;
			up = !button && held;
			held = button;
		}

		public static bool GetMouseButtonDown(int button) {
			return down;
		}

		public static bool GetMouseButton(int button) {
			return held;
		}

		public static bool GetMouseButtonUp(int button) {
			return up;
		}
	}

	/// <summary>
	/// Screen points map to the same world x,y; the camera looks along +z.
	/// </summary>
	public class Camera : Component {
		public static Camera main;

		public Camera() {
			main = this;
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray { origin = position };
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			return position;
		}
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public class BoxCollider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics {
		/// <summary>
		/// Hits the nearest active object whose collider holds the ray's x,y.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject obj in Engine.objects) {
				BoxCollider box = obj.GetComponent<BoxCollider>();
				Vector3 at = obj.transform.position;
				if (obj.activeSelf && box != null && Math.Abs(ray.origin.x - at.x) <= box.size.x / 2
					&& Math.Abs(ray.origin.y - at.y) <= box.size.y / 2
					&& (hit.transform == null || at.z < hit.transform.position.z)) {
					hit.transform = obj.transform;
				}
			}
			return hit.transform != null;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Ints kept in a small file, so they last from one run to the next; the tests keep them in
	/// memory only.
	/// </summary>
	public static class PlayerPrefs {
		internal static string path = "PlayerPrefs.txt";
		internal static Dictionary<string, int> values;

		static Dictionary<string, int> load() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						string[] pair = line.Split('=');
						values[pair[0]] = int.Parse(pair[1]);
					}
				}
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0) {
			return load().TryGetValue(key, out int value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			load()[key] = value;
			if (path != null) {
				File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
			}
		}
	}

	public static class Application {
		public static void OpenURL(string url) {
			Console.WriteLine("Application.OpenURL: " + url);
		}
	}

	/// <summary>
	/// A sign-in service stand-in: it prints what is reported or shown and answers success.
	/// </summary>
	public static class Social {
		public static LocalUser localUser = new LocalUser();

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			Console.WriteLine("Social: achievement " + achievementID + " progress " + progress);
			callback(true);
		}

		public static void ReportScore(long score, string board, Action<bool> callback) {
			Console.WriteLine("Social: score " + score + " reported to leaderboard " + board);
			callback(true);
		}

		public static void ShowAchievementsUI() {
			Console.WriteLine("Social: achievements screen shown");
		}
	}

	public class LocalUser {
		public void Authenticate(Action<bool> callback) {
			Console.WriteLine("Social: signed in");
			callback(true);
		}
	}

	public class AudioSource : Component {
		public void Play() {
			Console.WriteLine("AudioSource.Play: " + gameObject.name);
		}
	}

	/// <summary>
	/// The host's side of the engine: the scene, the frames and game time.
	/// </summary>
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeAt;
		}

		public static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Routine> routines = new List<Routine>();
		const float step = 0.05f;
		static float time;

		/// <summary>
		/// A prefab: an object outside the running scene, never woken, started, updated or hit.
		/// </summary>
		public static GameObject prefab(string name) {
			return new GameObject(name, false);
		}

		internal static void resume(Routine routine) {
			if (routine.body.MoveNext()) {
				routine.wakeAt = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
				routines.Add(routine);
			}
		}

		/// <summary>
		/// Start for the behaviours not yet started, in the order they were made, then Update, then
		/// the coroutines whose wait is over.
		/// </summary>
		public static void frame() {
			time += step;
			behaviours.RemoveAll(behaviour => !behaviour.gameObject.inScene);
			foreach (MonoBehaviour behaviour in behaviours.ToList()) {
				if (behaviour.gameObject.activeSelf && !behaviour.started) {
					behaviour.started = true;
					behaviour.call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToList()) {
				if (behaviour.gameObject.activeSelf && behaviour.gameObject.inScene && behaviour.started) {
					behaviour.call("Update");
				}
			}
			foreach (Routine routine in routines.ToList()) {
				if (routine.wakeAt < time && routines.Remove(routine)) {
					resume(routine);
				}
			}
			Input.down = Input.up = false;
		}

		/// <summary>
		/// Runs frames until no coroutine waits, at most 100000.
		/// </summary>
		public static void settle() {
			for (int count = 0; count == 0 || (routines.Count > 0 && count < 100000); count++) {
				frame();
			}
		}

		/// <summary>
		/// A fresh, empty scene with empty prefs kept in memory, for the tests.
		/// </summary>
		public static void reset() {
			objects.Clear();
			behaviours.Clear();
			routines.Clear();
			Input.setMouse(0, 0, false);
			PlayerPrefs.path = null;
			PlayerPrefs.values = new Dictionary<string, int>();
			UnityEngine.Purchasing.UnityPurchasing.paid = false;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}

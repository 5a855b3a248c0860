// Stand-in for the Unity engine (UnityEngine): not Unity, only a plain host for the game's scripts,
// with the members that they call. Nothing is rendered: Engine.Frame runs one frame of the scripts'
// lives, Engine.Clear empties the scene, and what the player would see or hear is printed.
// Settings: UNITY_STORAGE (the phone's storage root, default "storage") and UNITY_PREFS (the
// PlayerPrefs file, default "prefs.txt" in the storage root).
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
		internal bool destroyed;

		/// <summary>False for null or a destroyed object.</summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static GameObject Instantiate(GameObject original) {
			return Instantiate(original, original.transform.position, original.transform.rotation);
		}

		/// <summary>Clones the object with all its components and their field values into the scene.</summary>
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)", false);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform))) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.active = original.active;
			Engine.scene.Add(clone);
			foreach (MonoBehaviour b in clone.components.OfType<MonoBehaviour>()) {
				Engine.wake(b);
			}
			return clone;
		}

		/// <summary>The components of a type on the active objects of the scene.</summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			return Engine.scene.Where(o => o.active && !o.destroyed).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy(Object obj) {
			Engine.doomed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool activeSelf = true;

		/// <summary>The object joins the scene.</summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene) {
			this.name = name;
			transform = AddComponent<Transform>();
			if (inScene) {
				Engine.scene.Add(this);
			}
		}

		public Transform transform { get; private set; }

		public GameObject gameObject { get { return this; } }

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public void SetActive(bool value) {
			if (value == activeSelf) {
				return;
			}
			activeSelf = value;
			if (Engine.scene.Contains(this)) {
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => b.enabled)) {
					Engine.call(b, value ? "OnEnable" : "OnDisable");
				}
			}
		}

		/// <summary>On an object of the scene, the component's Awake and OnEnable run at once.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && Engine.scene.Contains(this)) {
				Engine.wake(component as MonoBehaviour);
			}
			return component;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(o => o.active && !o.destroyed && o.name == name);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs the body at once up to its first yield, then on from frame to frame.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Routine r = new Engine.Routine { owner = this, body = routine };
			if (r.step()) {
				Engine.routines.Add(r);
			}
		}

		public void StartCoroutine(string methodName) {
			StartCoroutine((IEnumerator)Engine.call(this, methodName));
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.repeats.Add(new Engine.Repeat { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>Stand-in only: the frame loop and the scene, driven by the example and the tests.</summary>
	public static class Engine {
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<GameObject> doomed = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<Repeat> repeats = new List<Repeat>();
		static int frame;

		internal class Routine {
			internal MonoBehaviour owner;
			internal IEnumerator body;
			int yieldedIn;
			float until;

			/// <summary>Runs to the next yield; false when the body has ended.</summary>
			internal bool step() {
				if (!body.MoveNext()) {
					return false;
				}
				WaitForSeconds wait = body.Current as WaitForSeconds;
				yieldedIn = frame;
				until = Time.time + (wait == null ? 0 : wait.seconds);
				return true;
			}

			internal bool due() { return frame > yieldedIn && Time.time >= until; }
		}

		internal class Repeat {
			internal MonoBehaviour owner;
			internal string method;
			internal float next, rate;
		}

		/// <summary>The objects of the scene, in the order they joined it.</summary>
		public static IEnumerable<GameObject> objects { get { return scene.Where(o => !o.destroyed); } }

		/// <summary>Runs one frame of the given length in seconds; the input set for it is used up.</summary>
		public static void Frame(float length) {
			frame++;
			Time.deltaTime = length * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.newFrame();
			List<MonoBehaviour> fresh;
			while ((fresh = live().Where(b => !b.started).ToList()).Count > 0) {
				foreach (MonoBehaviour b in fresh) {
					b.started = true;
					call(b, "Start");
				}
			}
			each("Update");
			foreach (Repeat r in repeats.ToList().Where(r => runs(r.owner) && Time.time >= r.next)) {
				r.next += r.rate;
				call(r.owner, r.method);
			}
			routines.RemoveAll(r => !runs(r.owner));
			foreach (Routine r in routines.ToList().Where(r => r.due())) {
				if (!r.step()) {
					routines.Remove(r);
				}
			}
			each("OnGUI");
			foreach (GameObject o in doomed.Distinct().ToList()) {
				o.active = false;
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				scene.Remove(o);
			}
			doomed.Clear();
			Input.reset();
		}

		/// <summary>Empties the scene and starts time, input, GUI, scene requests and PlayerPrefs afresh.</summary>
		public static void Clear() {
			scene.Clear();
			doomed.Clear();
			routines.Clear();
			repeats.Clear();
			frame = 0;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Screen.width = 1920;
			Screen.height = 1080;
			Input.reset();
			Input.mousePosition = Vector3.zero;
			GUI.newFrame();
			GUI.newFrame();
			GUI.matrix = Matrix4x4.identity;
			UnityEngine.SceneManagement.SceneManager.asked = null;
			PlayerPrefs.reload();
		}

		/// <summary>An object outside the scene, to be cloned: its scripts never run and Find doesn't see it.</summary>
		public static GameObject Prefab(string name) {
			return new GameObject(name, false);
		}

		internal static void wake(MonoBehaviour b) {
			call(b, "Awake");
			if (b.gameObject.active && b.enabled) {
				call(b, "OnEnable");
			}
		}

		static bool runs(MonoBehaviour b) {
			return !b.destroyed && b.gameObject.active && scene.Contains(b.gameObject);
		}

		static IEnumerable<MonoBehaviour> live() {
			return Object.FindObjectsOfType<MonoBehaviour>().Where(b => b.enabled);
		}

		/// <summary>Calls the method on each started script that still runs when its turn comes.</summary>
		static void each(string method) {
			foreach (MonoBehaviour b in live().ToList().Where(b => b.started && runs(b) && b.enabled)) {
				call(b, method);
			}
		}

		/// <summary>Calls a script's method by name, private or not, when it has one.</summary>
		internal static object call(object target, string method) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Transform parent;

		public Vector3 forward { get { return rotation * new Vector3(0, 0, 1); } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public bool orthographic;
		public float orthographicSize = 5;

		public int pixelHeight { get { return Screen.height; } }

		/// <summary>The first enabled camera of an active object.</summary>
		public static Camera main {
			get { return GameObject.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled); }
		}

		/// <summary>The ray from the camera through a pixel of its perspective view.</summary>
		public Ray ScreenPointToRay(Vector3 position) {
			float perPixel = (float)Math.Tan(fieldOfView * Math.PI / 360) / (Screen.height / 2f);
			Vector3 local = new Vector3((position.x - Screen.width / 2f) * perPixel, (position.y - Screen.height / 2f) * perPixel, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}

	/// <summary>An axis-aligned box at its transform's position, as large as its localScale.</summary>
	public class Collider : Component { }

	public class Rigidbody : Component {
		public bool freezeRotation;
	}

	public class Material : Object {
		public Color color = Color.white;
	}

	public class Renderer : Component {
		/// <summary>Stand-in only: the materials that the object's own copies start from.</summary>
		public Material[] sharedMaterials = new Material[0];
		Material[] own;

		public Material[] materials {
			get { return own ?? (own = sharedMaterials.Select(m => new Material { name = m.name, color = m.color }).ToArray()); }
		}

		public Material material { get { return materials[0]; } }
	}

	public class Animation : Behaviour {
		/// <summary>Stand-in only: the animation last played.</summary>
		public string playing { get; private set; }

		public bool Play(string animation) {
			playing = animation;
			Console.WriteLine("[animation] " + gameObject.name + ": " + animation);
			return true;
		}

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		/// <summary>The speaker: prints the clip's name.</summary>
		public void PlayOneShot(AudioClip clip) {
			Console.WriteLine("[sound] " + clip.name);
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin : Object {
		public GUIStyle box = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		static GUISkin current;
		static readonly GUISkin fallback = new GUISkin();
		static List<string> shown = new List<string>();

		/// <summary>Stand-in only: the texts of the boxes drawn in this frame.</summary>
		public static List<string> boxes = new List<string>();

		public static Matrix4x4 matrix = Matrix4x4.identity;

		public static GUISkin skin { get { return current ?? fallback; } set { current = value; } }

		/// <summary>True in the frame the pointer goes down inside position (y from the top).</summary>
		public static bool Button(Rect position, string text) {
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		/// <summary>The screen: the box's text is printed when it appears.</summary>
		public static void Box(Rect position, string text) {
			if (!shown.Contains(text)) {
				Console.WriteLine("[box] " + text);
			}
			boxes.Add(text);
		}

		internal static void newFrame() {
			shown = boxes;
			boxes = new List<string>();
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Set by the example and the tests for the coming frame.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		/// <summary>Stand-in only: button 0 goes down, or up, in the coming frame.</summary>
		public static bool mouseDown, mouseUp;
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Touch[] touches = new Touch[0];

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }

		public static float GetAxis(string axisName) {
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		internal static void reset() {
			mouseDown = mouseUp = false;
			axes.Clear();
			touches = new Touch[0];
		}
	}

	public static class Screen {
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Time {
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class QualitySettings {
		public static int vSyncCount;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }

		public static void DrawLine(Vector3 start, Vector3 end) { }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max) { return random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Physics {
		/// <summary>The nearest Collider of an active object that the ray meets within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			foreach (Collider c in GameObject.FindObjectsOfType<Collider>()) {
				Vector3 centre = c.transform.position, half = c.transform.localScale * 0.5f;
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3; i++) {
					float o = ray.origin[i], d = ray.direction[i], low = centre[i] - half[i], high = centre[i] + half[i];
					if (Math.Abs(d) < 1e-9) {
						if (o < low || o > high) {
							far = -1;
						}
					} else {
						near = Math.Max(near, Math.Min((low - o) / d, (high - o) / d));
						far = Math.Min(far, Math.Max((low - o) / d, (high - o) / d));
					}
				}
				if (near <= far) {
					maxDistance = near;
					hitInfo.point = ray.origin + ray.direction * near;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>Kept in the file that UNITY_PREFS names, read at first use and written on each Set.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static string path {
			get { return Environment.GetEnvironmentVariable("UNITY_PREFS") ?? Path.Combine(Application.storage, "prefs.txt"); }
		}

		static Dictionary<string, string> all {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string>();
					if (File.Exists(path)) {
						foreach (string line in File.ReadAllLines(path)) {
							prefs[line.Substring(0, line.IndexOf('\t'))] = line.Substring(line.IndexOf('\t') + 1);
						}
					}
				}
				return prefs;
			}
		}

		static void set(string key, string value) {
			all[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, all.Select(p => p.Key + "\t" + p.Value));
		}

		internal static void reload() { prefs = null; }

		public static bool HasKey(string key) { return all.ContainsKey(key); }

		public static void SetInt(string key, int value) { set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetFloat(string key, float value) { set(key, value.ToString(CultureInfo.InvariantCulture)); }

		public static void SetString(string key, string value) { set(key, value); }

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0) {
			float value;
			return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") {
			string value;
			return all.TryGetValue(key, out value) ? value : defaultValue;
		}
	}

	public enum SystemLanguage {
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
		Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
		Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
		Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application {
		internal static string storage { get { return Environment.GetEnvironmentVariable("UNITY_STORAGE") ?? "storage"; } }

		/// <summary>The language of the machine's UI culture; Unknown where the enum has no such name.</summary>
		public static SystemLanguage systemLanguage {
			get {
				CultureInfo culture = CultureInfo.CurrentUICulture;
				SystemLanguage language;
				return Enum.TryParse((culture.IsNeutralCulture ? culture : culture.Parent).EnglishName, out language) ? language : SystemLanguage.Unknown;
			}
		}

		/// <summary>An Android app's files folder, four levels below the storage root.</summary>
		public static string persistentDataPath {
			get { return Path.GetFullPath(Path.Combine(storage, "Android", "data", "app", "files")); }
		}

		/// <summary>Writes a blank placeholder PNG, relative to persistentDataPath.</summary>
		public static void CaptureScreenshot(string filename) {
			string file = Path.GetFullPath(Path.Combine(persistentDataPath, filename));
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGP4DwABAQEAsTj2FAAAAABJRU5ErkJggg=="));
			Console.WriteLine("[screenshot] " + file);
		}

		public static void LoadLevel(string name) {
			UnityEngine.SceneManagement.SceneManager.LoadScene(name);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}

	public class AddComponentMenu : Attribute {
		public AddComponentMenu(string menuName) { }
	}
}

namespace UnityEngine.SceneManagement {
	/// <summary>No scene files exist: a scene asked for is printed and recorded.</summary>
	public static class SceneManager {
		/// <summary>Stand-in only: the last scene asked for.</summary>
		public static string asked;

		public static void LoadScene(string sceneName) {
			asked = sceneName;
			Console.WriteLine("[scene] " + sceneName);
		}

		public static void LoadScene(int sceneBuildIndex) {
			LoadScene(sceneBuildIndex.ToString(CultureInfo.InvariantCulture));
		}
	}
}

namespace UnityEngine.UI {
	internal class Placeholder { }
}

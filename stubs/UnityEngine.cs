// A plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), so that
// the game's scripts run without Unity: only the members that src/, the replacements in stubs/ and the host
// call. It draws nothing, plays no sound and detects no collision: the host gives the contacts (Engine.Contact).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		internal virtual bool Alive { get { return true; } }

		//a destroyed object counts as null
		public static bool operator ==(Object a, Object b) {
			bool aNull = a is null || !a.Alive, bNull = b is null || !b.Alive;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj, float t = 0f) {
			// Only GameObjects are destroyed; passing a component does nothing here, while Unity
			// removes that component.
			GameObject go = obj as GameObject;
			if (go == null) return;
			// Without a delay the object leaves the scene at once, whereas Unity destroys it at
			// the end of the frame.
			if (t > 0) Engine.At(Time.time + t, go.Kill);
			else go.Kill();
		}

		public static Object Instantiate(Object original) {
			// Only GameObjects can be copied here, and any other Object fails the cast, unlike
			// Unity, which also clones components and assets.
			return ((GameObject)original).Clone(null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject go = ((GameObject)original).Clone(null);
			// The rotation argument is ignored, unlike Unity.
			go.transform.position = position;
			return go;
		}

		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		internal bool destroyed, kept;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		internal override bool Alive { get { return !destroyed; } }

		public static GameObject Find(string name) {
			// Matches the exact name only; Unity also accepts a path with slashes.
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag) {
			// An undefined tag gives null in this stub, unlike Unity, which throws.
			return Engine.objects.FirstOrDefault(o => o.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.Where(o => o.tag == tag).ToArray();
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public Component GetComponent(string type) {
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new() {
			// No Awake or OnEnable runs on the new component, unlike Unity.
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		//a copy with its components' field values and its children
		internal GameObject Clone(Transform parent) {
			GameObject go = new GameObject(parent is null ? name + "(Clone)" : name);
			go.tag = tag;
			foreach (Component c in components.Where(c => !(c is Transform))) {
				// MemberwiseClone copies fields shallowly, so a field pointing at the original's
				// own components or children still points there; Unity remaps such references to
				// the copy.
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			go.transform.parent = parent;
			go.transform.localPosition = transform.localPosition;
			go.transform.localScale = transform.localScale;
			foreach (Transform child in transform) child.gameObject.Clone(go.transform);
			return go;
		}

		internal void Kill() {
			if (destroyed) return;
			foreach (Transform child in transform) child.gameObject.Kill();
			transform.parent = null;
			destroyed = true;
			Engine.objects.Remove(this);
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		internal override bool Alive { get { return gameObject.Alive; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 eulerAngles;
		Transform parentTransform;
		List<Transform> children = new List<Transform>();

		//scale and rotation of parents are not applied
		public Vector3 position {
			get { return parentTransform is null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform is null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (!(parentTransform is null)) parentTransform.children.Remove(this);
				parentTransform = value;
				if (!(value is null)) value.children.Add(this);
				position = world;
			}
		}

		/// <summary>
		/// The angles are stored but never change position or colliders, unlike Unity.
		/// </summary>
		public void Rotate(Vector3 eulers) { eulerAngles += eulers; }

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke(string methodName, float time) {
			Engine.At(Time.time + time, () => { if (this) Engine.Send(this, methodName); });
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool freezeRotation;

		public void AddForce(Vector2 force) { velocity += force * Engine.FixedStep; }

		internal void Step() {
			velocity.y -= 9.81f * gravityScale * Time.deltaTime;
			transform.position += (Vector3)(velocity * Time.deltaTime);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 point) {
			Vector3 center = transform.position, scale = transform.localScale;
			return Math.Abs(point.x - center.x) <= size.x * Math.Abs(scale.x) / 2
				&& Math.Abs(point.y - center.y) <= size.y * Math.Abs(scale.y) / 2;
		}
	}

	public class Collision2D {
		public GameObject gameObject;
	}

	public static class Physics2D {
		public static Collider2D OverlapPoint(Vector2 point) {
			return Engine.All<BoxCollider2D>().FirstOrDefault(c => c.enabled && c.Holds(point));
		}
	}

	public class Renderer : Behaviour {
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) { }
	}

	public class TextAsset : Object {
		public string text;

		public TextAsset(string text) { this.text = text; }
	}

	public class Camera : Behaviour {
		public Color backgroundColor;

		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}

		//100 pixels to a unit, pixel (0, 0) at the camera
		public Vector3 ScreenToWorldPoint(Vector3 position) { return transform.position + position * 0.01f; }
	}

	public enum KeyCode { Mouse0 }

	public static class Input {
		public static Vector3 mousePosition;
		internal static bool down, held, up;

		/// <summary>
		/// Every button number and KeyCode reads the same single mouse state, whereas Unity tracks
		/// each apart.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetKeyDown(KeyCode key) { return down; }
		public static bool GetKey(KeyCode key) { return held; }
		public static bool GetKeyUp(KeyCode key) { return up; }
	}

	public static class Resources {
		//a Sprite where Resources/PATH.png lies beside the build
		public static T Load<T>(string path) where T : Object {
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"))) return null;
			return (T)(Object)new Sprite { name = Path.GetFileName(path) };
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in memory for this process; Unity saves them between runs.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static void InitState(int seed) { random = new System.Random(seed); }
		public static int Range(int min, int max) { return random.Next(min, max); }
		/// <summary>
		/// The max is excluded here, while Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)random.NextDouble(); }
	}

	public static class Time {
		public static float deltaTime, time;
		public static float timeScale = 1f;
	}

	public static class Mathf {
		public static float PingPong(float t, float length) { return length - Math.Abs(t % (2 * length) - length); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application {
		/// <summary>
		/// Prints the URL instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
	}

	public static class WWW {
		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color Lerp(Color a, Color b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static Vector2 up { get { return new Vector2(0, 1); } }
		public static Vector2 down { get { return new Vector2(0, -1); } }
		public static Vector2 left { get { return new Vector2(-1, 0); } }
		public static Vector2 right { get { return new Vector2(1, 0); } }

		//a zero vector stays zero
		public Vector2 normalized {
			get {
				float length = (float)Math.Sqrt(x * x + y * y);
				return length == 0 ? this : new Vector2(x / length, y / length);
			}
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	//what the host calls: the frame loop, the mouse, contacts, prefabs and a fresh start
	public static class Engine {
		internal const float FixedStep = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		static List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
		internal static string pendingScene;

		internal static void At(float time, Action action) {
			timers.Add(new KeyValuePair<float, Action>(time, action));
		}

		internal static void Send(Component target, string message, params object[] args) {
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		internal static List<T> All<T>() {
			return objects.SelectMany(o => o.components).OfType<T>().ToList();
		}

		//Start for those that have not started
		static void Begin(List<MonoBehaviour> scripts) {
			foreach (MonoBehaviour b in scripts) {
				if (b && b.enabled && !b.started) {
					b.started = true;
					Send(b, "Start");
				}
			}
		}

		//one frame of 1/50 s
		public static void Frame() {
			Time.deltaTime = FixedStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Begin(All<MonoBehaviour>());
			if (Time.timeScale > 0) {
				// FixedUpdate runs exactly once per frame, before Update; Unity may run it zero or
				// several times in a frame.
				foreach (MonoBehaviour b in All<MonoBehaviour>()) if (b && b.enabled && b.started) Send(b, "FixedUpdate");
				foreach (Rigidbody2D body in All<Rigidbody2D>()) body.Step();
			}
			if (Input.down && Camera.main) {
				Collider2D hit = Physics2D.OverlapPoint(Camera.main.ScreenToWorldPoint(Input.mousePosition));
				if (hit) Tell(hit.gameObject, "OnMouseDown");
			}
			foreach (MonoBehaviour b in All<MonoBehaviour>()) if (b && b.enabled && b.started) Send(b, "Update");
			List<KeyValuePair<float, Action>> due = timers.Where(t => t.Key <= Time.time).ToList();
			timers.RemoveAll(due.Contains);
			foreach (KeyValuePair<float, Action> timer in due) timer.Value();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.Where(o => !o.kept && o.transform.parent is null).ToList()) go.Kill();
				SceneManagement.SceneManager.sceneBuilder(scene);
			}
		}

		//the mouse at pixel (x, y), held down or not, for one frame
		public static void Mouse(float x, float y, bool held) {
			Input.mousePosition = new Vector3(x, y, 0);
			Input.down = held && !Input.held;
			Input.up = !held && Input.held;
			Input.held = held;
			Frame();
			Input.down = Input.up = false;
		}

		static void Tell(GameObject go, string message, params object[] args) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Send(b, message, args);
		}

		//a contact as the physics would report it; false if either has no enabled collider
		public static bool Contact(GameObject a, GameObject b) {
			Collider2D ca = a.GetComponent<Collider2D>(), cb = b.GetComponent<Collider2D>();
			if (!ca || !cb || !ca.enabled || !cb.enabled) return false;
			//the physics reports contacts after the frame's Start
			Begin(a.components.Concat(b.components).OfType<MonoBehaviour>().ToList());
			if (ca.isTrigger || cb.isTrigger) {
				Tell(a, "OnTriggerEnter2D", cb);
				Tell(b, "OnTriggerEnter2D", ca);
			} else {
				Tell(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
				Tell(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
			}
			return true;
		}

		//takes an object and its children out of the scene, to be copied by Instantiate
		public static GameObject Prefab(GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform) Prefab(child.gameObject);
			return go;
		}

		//every object, timer and input state gone, time back to 0
		public static void Reset() {
			foreach (GameObject go in objects.ToList()) go.Kill();
			timers.Clear();
			pendingScene = null;
			Input.down = Input.held = Input.up = false;
			Time.time = 0;
			Time.timeScale = 1f;
		}

		public static IEnumerable<GameObject> Objects() { return objects.ToList(); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
		public int fontSize;
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		//the host's builder of each scene's objects
		public static Action<string> sceneBuilder;

		public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
	}
}

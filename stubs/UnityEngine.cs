// Stand-in for the Unity engine (UnityEngine): the members that the game's scripts call, written from
// those callers. It draws nothing and plays no sound; Engine (Engine.cs) runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;
		internal virtual bool dead => destroyed;

		// A destroyed object is equal to null and false as a bool.
		public static implicit operator bool(Object o) => !(o is null) && !o.dead;
		public static bool operator ==(Object a, Object b) {
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => ReferenceEquals(this, o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original) => Engine.Instantiate(original, null, null);
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Engine.Instantiate(original, position, rotation);
		public static void Destroy(Object obj) => Engine.Destroy(obj);
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool active { get => activeSelf; set => Engine.SetActive(this, value, false); }
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		public void SetActiveRecursively(bool state) => Engine.SetActive(this, state, true);

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Engine.Added(component);
			return component;
		}
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public GUIText guiText => GetComponent<GUIText>();

		// Calls the method on each behaviour of the object; one that returns IEnumerator runs as a coroutine.
		public void SendMessage(string methodName) {
			bool received = false;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				if (Engine.Method(behaviour.GetType(), methodName) == null) continue;
				received = true;
				if (Engine.Call(behaviour, methodName) is IEnumerator routine) behaviour.StartCoroutine(routine);
			}
			if (!received) System.Console.WriteLine("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		internal bool awoken, started;
		internal override bool dead => gameObject.dead;

		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public Renderer renderer => gameObject.renderer;
		public Collider collider => gameObject.collider;
		public GUIText guiText => gameObject.guiText;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void StartCoroutine(string methodName, object value = null) => Engine.Run(this, (IEnumerator)Engine.Call(this, methodName, value));
		public static void print(object message) => System.Console.WriteLine(message);
	}

	// localPosition is relative to the parent's position; the parent's rotation and scale are not applied.
	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Quaternion rotation_ = new Quaternion(0, 0, 0, 1);
		Transform parent_;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent {
			get => parent_;
			set { parent_?.children.Remove(this); parent_ = value; value?.children.Add(this); }
		}
		public Vector3 position {
			get => parent_ is null ? localPosition : parent_.position + localPosition;
			set => localPosition = parent_ is null ? value : value - parent_.position;
		}
		public Quaternion rotation { get => rotation_; set => rotation_ = value.normalized; }
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public int childCount => children.Count;
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public void Rotate(float xAngle, float yAngle, float zAngle) => rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		public void Translate(Vector3 translation) => position += rotation * translation;
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 Lerp(Vector2 a, Vector2 b, float t) {
			t = Math.Clamp(t, 0, 1);
			return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
		}
		public static float Distance(Vector2 a, Vector2 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		internal Quaternion normalized {
			get {
				float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
				return n > 0 ? new Quaternion(x / n, y / n, z / n, w / n) : new Quaternion(0, 0, 0, 1);
			}
		}

		// Degrees about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z) => Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1);
		static Quaternion Axis(float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public Vector3 eulerAngles => new Vector3(
			Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
			Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
		static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0, 1);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			return new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t).normalized;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Vector3 t = new Vector3(q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x) * 2;
			return v + t * q.w + new Vector3(q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
		}
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf {
		public static float Round(float f) => (float)Math.Round(f, MidpointRounding.ToEven);
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int seed { set => random = new System.Random(value); }
		public static int Range(int min, int max) => max > min ? random.Next(min, max) : min;
		/// <summary>
		/// The float range never reaches max here, while Unity's float Random.Range can return max.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float timeScale = 1;
		/// <summary>
		/// Every frame lasts 1/60 s times timeScale here, while Unity's deltaTime is the measured
		/// length of the last frame.
		/// </summary>
		public static float deltaTime => timeScale / 60f;
	}

	public enum KeyCode { UpArrow, LeftArrow, RightArrow, Escape, Home }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum RuntimePlatform { WindowsPlayer, Android }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	// Holds what the start program sets. A touch that began or moved is stationary in the next frame,
	// and one that ended is gone.
	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];

		public static void SetKey(KeyCode key, bool pressed) {
			if (!pressed) held.Remove(key);
			else if (held.Add(key)) down.Add(key);
		}
		public static void SetTouch(TouchPhase phase, float x, float y) {
			touches.Clear();
			touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
		}
		public static void Lift() {
			if (touches.Count > 0) SetTouch(TouchPhase.Ended, touches[0].position.x, touches[0].position.y);
		}
		internal static void EndFrame() {
			down.Clear();
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++) touches[i] = new Touch { phase = TouchPhase.Stationary, position = touches[i].position };
		}
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static bool hasQuit;
		/// <summary>
		/// Only sets hasQuit and prints, while Unity's Quit closes the player.
		/// </summary>
		public static void Quit() { hasQuit = true; System.Console.WriteLine("Application.Quit"); }
		/// <summary>
		/// Only prints the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url) => System.Console.WriteLine("Application.OpenURL " + url);
		public static void LoadLevel(int index) => Engine.LoadLevel(index);
	}

	// Values are kept in a plain key=value text file, written on each set; with no file, in memory.
	public static class PlayerPrefs {
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		public static void Open(string path) {
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
					if (line.IndexOf('=') > 0) values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out string v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) {
			values[key] = value;
			if (file != null) File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Screen {
		/// <summary>
		/// Fixed at 480 by 800, while Unity reports the real screen size.
		/// </summary>
		public static int width => 480;
		public static int height => 800;
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
	}

	public class Material {
		public Shader shader = Shader.Find("Diffuse");
		public Vector2 textureOffset;
		public void SetTextureOffset(string propertyName, Vector2 offset) => textureOffset = offset;
	}

	public class Shader {
		public string name;
		/// <summary>
		/// Every name gives a new Shader, while Unity's Shader.Find returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	// A box of its size around its object's position.
	public class Collider : Component {
		/// <summary>
		/// Unity's Collider has no size. The box size here is what Unity's BoxCollider has, and
		/// unlike that one, this box does not turn with its object.
		/// </summary>
		public bool isTrigger;
		public bool enabled = true;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class GUIText : Component {
		public string text = "";
	}

	public class GUITexture : Component {
		public Rect pixelInset;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		/// <summary>
		/// Stays true until Stop, since no clip ever ends here. In Unity, a source that does not
		/// loop stops playing when its clip ends.
		/// </summary>
		public bool isPlaying { get; private set; }
		public void Play() {
			isPlaying = true;
			System.Console.WriteLine("AudioSource.Play " + (clip ? clip.name : "(no clip)"));
		}
		public void Stop() {
			if (isPlaying) System.Console.WriteLine("AudioSource.Stop " + (clip ? clip.name : "(no clip)"));
			isPlaying = false;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

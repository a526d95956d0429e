// Stand-in for the Unity engine's player loop: scenes, frames of 1/60 s, messages by reflection,
// coroutines, trigger boxes, Instantiate and Destroy. The start program registers the scene builders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float until;
		}

		static readonly List<Component> unawoken = new List<Component>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Object> doomed = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int building, frame, levelToLoad = -1;
		static bool inFrame;

		// Keeps an object and its children out of the scene until it is cloned.
		public static GameObject Prefab(GameObject go) {
			foreach (GameObject o in Subtree(go)) objects.Remove(o);
			return go;
		}

		public static void Step() {
			// Time.time grows by exactly 1/60 s each frame and ignores Time.timeScale, while
			// Unity's Time.time follows real frame time scaled by timeScale.
			Time.time = ++frame / 60f;
			inFrame = true;
			// Coroutines resume here before Start and Update of the frame. Unity resumes them
			// after Update.
			foreach (Routine r in routines.ToList())
				if (routines.Contains(r) && Time.time >= r.until - 0.0001f && !Advance(r)) routines.Remove(r);
			List<Behaviour> behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Behaviour>().ToList();
			foreach (Behaviour b in behaviours)
				if (!b.started && Live(b)) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in behaviours)
				if (b.started && Live(b)) Call(b, "Update");
			// Only OnTriggerEnter is sent, after Update, with no Rigidbody needed and with boxes
			// that never turn. Unity runs triggers in its physics step, needs a Rigidbody on one
			// side and also sends OnTriggerStay and OnTriggerExit.
			Triggers();
			foreach (Object o in doomed) Kill(o);
			doomed.Clear();
			inFrame = false;
			Input.EndFrame();
			if (levelToLoad >= 0) {
				int level = levelToLoad;
				levelToLoad = -1;
				Load(level);
			}
		}

		static bool Live(Behaviour b) => b.enabled && !b.dead && b.gameObject.activeInHierarchy;

		internal static void LoadLevel(int index) {
			if (inFrame) levelToLoad = index;
			else Load(index);
		}

		static void Load(int index) {
			foreach (GameObject o in objects) o.destroyed = true;
			objects.Clear();
			unawoken.Clear();
			routines.Clear();
			doomed.Clear();
			touching.Clear();
			building++;
			scenes[index]();
			building--;
			Awaken();
		}

		internal static void Added(Component c) {
			unawoken.Add(c);
			if (building == 0) Awaken();
		}

		// Awake, then OnEnable, for each new component whose object is in the scene and active.
		static void Awaken() {
			building++;
			Component next;
			while ((next = unawoken.FirstOrDefault(c => c.gameObject.activeInHierarchy && objects.Contains(c.gameObject))) != null) {
				unawoken.Remove(next);
				Wake(next);
			}
			building--;
		}

		static void Wake(Component c) {
			if (!c.awoken) {
				c.awoken = true;
				Call(c, "Awake");
			}
			if (c is Behaviour b && b.enabled) Call(c, "OnEnable");
		}

		internal static void SetActive(GameObject go, bool state, bool recursive) {
			List<Component> components = Subtree(go).SelectMany(o => o.components).ToList();
			List<Component> wasActive = components.Where(c => c.gameObject.activeInHierarchy).ToList();
			foreach (GameObject o in recursive ? Subtree(go) : new[] { go }) o.activeSelf = state;
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
			if (building > 0) return;
			foreach (Component c in components)
				if (c.gameObject.activeInHierarchy && !wasActive.Contains(c) && objects.Contains(c.gameObject)) {
					unawoken.Remove(c);
					Wake(c);
				}
		}

		static IEnumerable<GameObject> Subtree(GameObject go) =>
			new[] { go }.Concat(go.transform.children.ToList().SelectMany(c => Subtree(c.gameObject)));

		internal static MethodInfo Method(Type type, string name) {
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
			return m;
		}

		// As in the engine, a script's exception is printed and the frame goes on.
		internal static object Call(Component c, string name, object argument = null) {
			MethodInfo m = c is MonoBehaviour ? Method(c.GetType(), name) : null;
			if (m == null) return null;
			try {
				return m.Invoke(m.IsStatic ? null : c, m.GetParameters().Length == 0 ? null : new[] { argument });
			} catch (TargetInvocationException e) {
				System.Console.WriteLine("Exception in " + c.GetType().Name + "." + name + ": " + e.InnerException);
				return null;
			}
		}

		// Runs at once up to the first yield; WaitForSeconds resumes when Time.time gets there, anything else next frame.
		internal static void Run(MonoBehaviour owner, IEnumerator body) {
			Routine r = new Routine { owner = owner, body = body };
			if (body != null && Advance(r)) routines.Add(r);
		}

		static bool Advance(Routine r) {
			try {
				if (!r.body.MoveNext()) return false;
			} catch (Exception e) {
				System.Console.WriteLine("Exception in coroutine of " + r.owner.GetType().Name + ": " + e);
				return false;
			}
			r.until = Time.time + (r.body.Current is WaitForSeconds wait ? wait.seconds : 0.001f);
			return true;
		}

		// OnTriggerEnter goes to both sides when two boxes, one of them a trigger, begin to overlap.
		static void Triggers() {
			List<Collider> colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled).ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
					if ((colliders[i].isTrigger || colliders[j].isTrigger) && Overlap(colliders[i], colliders[j])) now.Add((colliders[i], colliders[j]));
			HashSet<(Collider, Collider)> before = touching;
			touching = now;
			foreach ((Collider a, Collider b) in now.Where(pair => !before.Contains(pair)).ToList()) {
				foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter", b);
				foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(m, "OnTriggerEnter", a);
			}
		}

		static bool Overlap(Collider a, Collider b) {
			Vector3 d = a.transform.position - b.transform.position;
			return Math.Abs(d.x) * 2 < a.size.x + b.size.x && Math.Abs(d.y) * 2 < a.size.y + b.size.y && Math.Abs(d.z) * 2 < a.size.z + b.size.z;
		}

		internal static void Destroy(Object obj) {
			if (obj) doomed.Add(obj);
		}

		static void Kill(Object obj) {
			// Destroying a component rather than a GameObject does nothing here, while Unity
			// removes that component.
			if (!(obj is GameObject go)) return;
			foreach (GameObject o in Subtree(go).ToList()) {
				o.destroyed = true;
				objects.Remove(o);
			}
			go.transform.parent = null;
			routines.RemoveAll(r => r.owner.dead);
		}

		// Clones the object with its children and components; references to the original's own parts point into the copy.
		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject copy = Clone(source, null, map);
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			// Every instance field is copied, private ones included, while Unity's Instantiate
			// copies only serialized fields.
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && !(c is Transform))
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object value = f.GetValue(c);
							f.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object own) ? own : value);
						}
			building--;
			Awaken();
			return map[original];
		}

		static GameObject Clone(GameObject source, Transform parent, Dictionary<Object, Object> map) {
			GameObject go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.rotation = source.transform.rotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (Component c in source.components.Skip(1)) {
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = go;
				go.components.Add(copy);
				unawoken.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) Clone(child.gameObject, go.transform, map);
			return go;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): objects, components, their life cycle, messages,
// coroutines and the frame loop that Unity runs. It holds only what the game's scripts, the start
// and the tests call. Engine is not Unity's: it is the loop that the start drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

public class Object {
	internal bool dead;
	string _name;
	public virtual string name { get => _name; set => _name = value; }
	public static implicit operator bool(Object o) => o != null && !o.dead;
	internal Object Copy() => (Object)MemberwiseClone();

	public static Object Instantiate(Object original) => Engine.Clone((GameObject)original, null);
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var g = Engine.Clone((GameObject)original, null);
		g.transform.position = position;
		g.transform.rotation = rotation;
		return g;
	}
	/// <summary>
	/// Unlike Unity, which destroys at the end of the frame and calls OnDisable and OnDestroy, this
	/// marks the object or component dead at once, calls neither, and unhooks an object from its
	/// parent right away.
	/// </summary>
	public static void Destroy(Object o) {
		if (o is GameObject g) {
			g.transform.parent?.children.Remove(g.transform);
			Engine.Kill(g);
		} else if (o is Component c && c) {
			c.dead = true;
			c.gameObject.comps.Remove(c);
		}
	}
}

public class GameObject : Object {
	public string tag = "Untagged";
	public readonly Transform transform;
	internal readonly List<Component> comps = new();
	internal bool self = true;

	public GameObject(string name) {
		this.name = name;
		transform = AddComponent<Transform>();
		Engine.objects.Add(this);
	}
	public bool activeInHierarchy => self && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	/// <summary>
	/// Unlike Unity, whose Find skips inactive objects, this returns the first live object of that
	/// name, active or not.
	/// </summary>
	public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g && g.name == name);

	public T AddComponent<T>() where T : Component, new() {
		var c = new T();
		c.gameObject = this;
		comps.Add(c);
		return c;
	}
	public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

	// Sets this object and all below it; what becomes active wakes (Main once) and gets OnEnable.
	public void SetActiveRecursively(bool state) {
		Each(transform, g => {
			g.self = state;
			if (!state) foreach (var b in g.comps.OfType<Behaviour>()) b.live = false;
		});
		if (state) Engine.Wake(this);
	}
	static void Each(Transform t, Action<GameObject> a) {
		a(t.gameObject);
		foreach (var c in t.children.ToArray()) Each(c, a);
	}

	public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
	// Calls the method of that name on every script of this object, enabled or not; a method that
	// returns IEnumerator runs as a coroutine. A string argument is turned into the parameter's type;
	// where that is a GameObject or component, the string names the object.
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
		bool got = false;
		foreach (var c in comps.OfType<MonoBehaviour>().ToArray()) {
			var m = Engine.Method(c.GetType(), methodName);
			if (m == null) continue;
			got = true;
			var p = m.GetParameters();
			object a = value;
			if (p.Length == 1 && value is string s && p[0].ParameterType != typeof(string)) {
				var t = p[0].ParameterType;
				var g = typeof(Object).IsAssignableFrom(t) ? Find(s) : null;
				a = t == typeof(GameObject) ? g : g ? g.GetComponent(t) : Engine.Try(() => Convert.ChangeType(s, t, CultureInfo.InvariantCulture));
			}
			Engine.Call(c, m, p.Length == 1 ? new[] { a } : new object[0]);
		}
		if (!got && options == SendMessageOptions.RequireReceiver) Engine.Say("error: SendMessage " + methodName + " has no receiver on " + name);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	internal bool awake;
	public Transform transform => gameObject.transform;
	public string tag { get => gameObject.tag; set => gameObject.tag = value; }
	public override string name { get => gameObject.name; set => gameObject.name = value; }
	public AudioSource audio => GetComponent<AudioSource>();
	public Rigidbody rigidbody => GetComponent<Rigidbody>();
	public Collider collider => GetComponent<Collider>();
	public Component GetComponent(Type type) => gameObject.GetComponent(type);
	public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	public void SendMessage(string methodName, SendMessageOptions options) => gameObject.SendMessage(methodName, options);
	public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => gameObject.SendMessage(methodName, value, options);
}

public class Behaviour : Component {
	bool on = true;
	internal bool live;	// enabled and active, and told so by OnEnable
	public bool enabled {
		get => on;
		// Turning a script off calls no OnDisable here, unlike Unity.
		set { on = value; if (!value) live = false; else if (awake) Engine.Wake(gameObject); }
	}
}

public class MonoBehaviour : Behaviour {
	internal bool started;
	/// <summary>
	/// On an inactive object this returns null and starts nothing, silently, where Unity reports an
	/// error.
	/// </summary>
	public Coroutine StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
	public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	public static void print(object message) => Engine.Say(message?.ToString());
}

public class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal object wait;
}

public class WaitForSeconds {
	internal readonly float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Transform : Component {
	Transform _parent;
	internal readonly List<Transform> children = new();
	public Vector3 localPosition;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = new(1, 1, 1);

	// Setting the parent keeps the world position and rotation.
	public Transform parent {
		get => _parent;
		set {
			var p = position;
			var r = rotation;
			_parent?.children.Remove(this);
			_parent = value;
			value?.children.Add(this);
			position = p;
			rotation = r;
		}
	}
	public Vector3 position {
		// Only the parent's own localScale scales the offset, and a parent change keeps no world
		// scale; Unity applies every ancestor's scale.
		get => _parent == null ? localPosition : _parent.position + _parent.rotation * Vector3.Scale(_parent.localScale, localPosition);
		set {
			if (_parent == null) { localPosition = value; return; }
			var v = Quaternion.Inverse(_parent.rotation) * (value - _parent.position);
			var s = _parent.localScale;
			localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
		}
	}
	public Quaternion rotation {
		get => _parent == null ? localRotation : _parent.rotation * localRotation;
		set => localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value;
	}
	public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
}

// The loop that Unity runs: the start sets scenes (it builds a scene by name) and calls Frame.
public static class Engine {
	public static readonly List<GameObject> objects = new();
	public static readonly List<string> Log = new();
	public static Action<string> scenes;
	internal static string load;
	internal static AsyncOperation async;
	static readonly List<Coroutine> routines = new();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new();

	// What a player would see or hear: one line each.
	public static void Say(string line) {
		Log.Add(line);
		Console.WriteLine(line);
	}

	public static void Run(float seconds) {
		for (int i = 0; i < Math.Round(seconds * 60); i++) Frame();
	}

	public static void Frame() {
		if (load != null) Load();
		objects.RemoveAll(g => g.dead);
		foreach (var g in objects.Where(g => g.transform.parent == null).ToArray()) Wake(g);
		Time.realtimeSinceStartup += 1 / 60f;
		Time.deltaTime = Time.timeScale / 60f;
		Time.time += Time.deltaTime;
		if (async != null) {
			async.progress = Math.Min(0.9f, async.progress + 0.05f);
			if (async.progress >= 0.9f && async.allowSceneActivation) load = async.scene;
		}
		var scripts = Active<MonoBehaviour>().ToList();
		foreach (var m in scripts)
			if (!m.started && Live(m)) { m.started = true; Life(m, "Start"); }
		Physics.Step();
		foreach (var m in scripts)
			if (m.started && Live(m)) Life(m, "Update");
		foreach (var c in routines.ToArray()) {
			if (!c.owner || !c.owner.gameObject.activeInHierarchy) routines.Remove(c);
			// WaitForSeconds resumes on the frame that reaches its time, float error aside.
			else if (c.wait switch { float t => Time.time + 0.001f >= t, _ => true }) Step(c);
		}
		foreach (var m in scripts)
			if (Live(m)) Life(m, "OnGUI");
	}

	// A scene load destroys the scene's objects and has the start build the new one.
	static void Load() {
		var name = load;
		load = null;
		async = null;
		foreach (var g in objects) Kill(g);
		objects.Clear();
		routines.Clear();
		Application.loadedLevelName = name;
		Say("scene: " + name);
		scenes?.Invoke(name);
	}

	internal static IEnumerable<T> Active<T>() => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>());

	static bool Live(MonoBehaviour m) => !m.dead && m.enabled && m.gameObject.activeInHierarchy;

	// Main is the UnityScript awake body: once, when the object is first active. Then OnEnable.
	internal static void Wake(GameObject g) {
		if (!g.activeInHierarchy) return;
		foreach (var c in g.comps.ToArray()) {
			if (!c.awake) { c.awake = true; Life(c, "Main"); }
			if (c is Behaviour b && b.enabled && !b.live && !c.dead) { b.live = true; Life(c, "OnEnable"); }
		}
		foreach (var t in g.transform.children.ToArray()) Wake(t.gameObject);
	}

	internal static void Kill(GameObject g) {
		g.dead = true;
		foreach (var c in g.comps) c.dead = true;
		foreach (var t in g.transform.children) Kill(t.gameObject);
	}

	/// <summary>
	/// Components are copied field for field: a field that points into the original's hierarchy
	/// still points at the original, where Unity's Instantiate retargets it to the copy.
	/// </summary>
	internal static GameObject Clone(GameObject original, Transform parent) {
		var g = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, self = original.self };
		g.transform.parent = parent;
		var from = original.transform;
		(g.transform.localPosition, g.transform.localRotation, g.transform.localScale) = parent == null
			? (from.position, from.rotation, from.localScale) : (from.localPosition, from.localRotation, from.localScale);
		foreach (var c in original.comps.Where(c => c is not Transform)) {
			var k = (Component)c.Copy();
			k.gameObject = g;
			k.awake = false;
			if (k is Behaviour b) b.live = false;
			if (k is MonoBehaviour m) m.started = false;
			g.comps.Add(k);
		}
		foreach (var t in from.children) Clone(t.gameObject, g.transform);
		return g;
	}

	internal static MethodInfo Method(Type type, string name) {
		if (!methods.TryGetValue((type, name), out var m))
			methods[(type, name)] = m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
		return m;
	}

	static void Life(Component c, string name) {
		var m = Method(c.GetType(), name);
		if (m != null && m.GetParameters().Length == 0) Call(c, m, new object[0]);
	}

	// An exception in a script is printed and the loop goes on, as in Unity.
	internal static void Call(Component c, MethodInfo m, object[] args) {
		try {
			if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour b) b.StartCoroutine(e);
		} catch (Exception x) {
			x = x.InnerException ?? x;
			Say("error: " + c.GetType().Name + "." + m.Name + ": " + x.GetType().Name + ": " + x.Message);
		}
	}

	internal static object Try(Func<object> f) {
		try { return f(); } catch (Exception) { return null; }
	}

	internal static Coroutine Run(MonoBehaviour owner, IEnumerator routine) {
		if (!owner || !owner.gameObject.activeInHierarchy) return null;
		var c = new Coroutine { owner = owner, routine = routine };
		routines.Add(c);
		Step(c);
		return c;
	}

	static void Step(Coroutine c) {
		try {
			if (c.routine.MoveNext()) {
				c.wait = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : c.routine.Current;
				return;
			}
		} catch (Exception x) {
			Say("error: " + c.owner.GetType().Name + ": " + x.GetType().Name + ": " + x.Message);
		}
		routines.Remove(c);
	}
}
}

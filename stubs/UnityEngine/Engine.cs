// Stand-in for the Unity engine's runtime (Unity is not here and is not rebuilt): objects, components, transforms,
// the frame loop with Start/Update, coroutines, Invoke, Destroy, time, input, PlayerPrefs and scene loading.
// Written from what the game's scripts and the host part in example/ call; nothing else.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public class Object {
	public string name;
	internal bool dead;
	internal virtual bool gone => dead;
	// Unity's null rule: a destroyed object equals null and is false
	public static bool operator ==(Object a, Object b) { bool an = a is null || a.gone, bn = b is null || b.gone; return an || bn ? an && bn : ReferenceEquals(a, b); }
	public static bool operator !=(Object a, Object b) => !(a == b);
	public static implicit operator bool(Object o) => o != null;
	public override bool Equals(object o) => base.Equals(o);
	public override int GetHashCode() => base.GetHashCode();
	internal Object Clone() => (Object)MemberwiseClone();

	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		var g = Engine.Copy((GameObject)original);
		g.transform.position = position;
		g.transform.rotation = rotation;
		return g;
	}
	/// <summary>
	/// Destruction is immediate here, and an argument that is not a GameObject is ignored. Unity
	/// defers destruction to the end of the frame and also removes components passed to it.
	/// </summary>
	public static void Destroy(Object o) { if (o is GameObject g) g.Kill(); }
	public static void Destroy(Object o, float t) => Engine.later.Add((Time.time + t, null, () => Destroy(o)));
	public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
	public static T[] FindObjectsOfType<T>() where T : Object => Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<T>()).ToArray();
}

public class GameObject : Object {
	public string tag = "Untagged";
	public bool activeSelf = true;
	public Transform transform;
	internal List<Component> comps = new List<Component>();
	public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
	public GameObject gameObject => this;
	public bool activeInHierarchy => !dead && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	/// <summary>
	/// Only the flag changes in this stub; Unity also calls OnEnable and OnDisable on the object's
	/// scripts.
	/// </summary>
	public void SetActive(bool value) { activeSelf = value; }
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; comps.Add(c); return c; }
	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	internal void Kill() { dead = true; Engine.objects.Remove(this); foreach (var k in transform.kids) k.gameObject.Kill(); }
}

public class Component : Object {
	public GameObject gameObject;
	internal override bool gone => gameObject.dead;
	public Transform transform => gameObject.transform;
	public string tag => gameObject.tag;
	public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class Behaviour : Component {
	public bool enabled = true;
	internal bool started;
	internal bool on => enabled && gameObject.activeInHierarchy;
}

public class MonoBehaviour : Behaviour {
	public void Invoke(string method, float time) => Engine.later.Add((Time.time + time, this, () => Engine.Call(this, method)));
	/// <summary>
	/// Unlike Unity, which returns a Coroutine handle, this stub returns nothing. The first step
	/// runs at once.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) { var r = new Engine.Routine { owner = this, e = routine }; Engine.routines.Add(r); r.Step(); }
}

public class WaitForSeconds {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

// Position, rotation and scale kept local to the parent; the world values are worked out through the parents.
public class Transform : Component {
	public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
	public Quaternion localRotation = Quaternion.identity;
	internal Transform p;
	internal List<Transform> kids = new List<Transform>();
	static Vector3 Mul(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
	static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(a.x / b.x, a.y / b.y, a.z / b.z);
	internal Vector3 lossyScale => p ? Mul(p.lossyScale, localScale) : localScale;
	public Transform parent {
		get => p;
		set {
			Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
			p?.kids.Remove(this);
			p = value;
			p?.kids.Add(this);
			position = pos; rotation = rot; localScale = p ? Div(scale, p.lossyScale) : scale;
		}
	}
	public Vector3 position {
		get => p ? p.position + p.rotation * Mul(p.lossyScale, localPosition) : localPosition;
		set => localPosition = p ? Div(p.rotation.Conj() * (value - p.position), p.lossyScale) : value;
	}
	public Quaternion rotation {
		get => p ? p.rotation * localRotation : localRotation;
		set => localRotation = p ? p.rotation.Conj() * value : value;
	}
	public Vector3 right => rotation * new Vector3(1, 0, 0);
	public Vector3 up => rotation * new Vector3(0, 1, 0);
	public Transform GetChild(int index) => kids[index];
	public Transform FindChild(string n) => kids.Find(k => k.gameObject.name == n);
}

// What the host part drives: the registered scenes, the frame step, prefabs kept out of the scene, and quitting.
public static class Engine {
	public static List<(string name, Action build)> scenes = new List<(string, Action)>();
	public static bool quit;
	internal static List<GameObject> objects = new List<GameObject>();
	internal static List<Routine> routines = new List<Routine>();
	internal static List<(float at, Behaviour owner, Action act)> later = new List<(float, Behaviour, Action)>();
	internal static int next = -1;
	static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

	internal class Routine {
		public MonoBehaviour owner;
		public IEnumerator e;
		float at;
		public void Step() {
			if (Time.time < at) return;
			if (!e.MoveNext()) routines.Remove(this);
			else at = e.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
		}
	}

	public static void Load(int index) {
		foreach (var g in objects) g.dead = true;
		objects.Clear(); routines.Clear(); later.Clear(); touching.Clear();
		Application.loadedLevel = index;
		scenes[index].build();
	}

	public static void Prefab(GameObject g) { objects.Remove(g); foreach (var k in g.transform.kids) Prefab(k.gameObject); }

	public static void Frame() {
		// Each frame here lasts exactly 1/60 second times timeScale, whereas Unity's deltaTime
		// follows the real time between frames.
		Time.deltaTime = Time.timeScale / 60f;
		Time.time += Time.deltaTime;
		foreach (var b in Object.FindObjectsOfType<Behaviour>()) if (b.on && !b.started) { b.started = true; Call(b, "Awake"); Call(b, "Start"); }
		if (Time.deltaTime > 0) Physics();
		foreach (var b in Object.FindObjectsOfType<Behaviour>()) if (b.started && b.on) Call(b, "Update");
		foreach (var r in routines.ToList()) if (r.owner.gone || !r.owner.gameObject.activeInHierarchy) routines.Remove(r); else r.Step();
		foreach (var l in later.ToList()) if (Time.time >= l.at && later.Remove(l) && (l.owner is null || !l.owner.gone)) l.act();
		Input.last = Input.mouse;
		if (next >= 0) { int i = next; next = -1; Load(i); }
	}

	// box overlaps start and end: OnTriggerEnter2D / OnCollisionEnter2D and OnTriggerExit2D to the scripts on both objects
	static void Physics() {
		var cs = Object.FindObjectsOfType<Collider2D>().Where(c => c.enabled).ToList();
		var now = new HashSet<(Collider2D, Collider2D)>();
		for (int i = 0; i < cs.Count; i++)
			for (int j = i + 1; j < cs.Count; j++)
				if (cs[i].box.Overlaps(cs[j].box)) now.Add((cs[i], cs[j]));
		foreach (var (a, b) in now.Except(touching).ToList()) {
			if (a.gone || b.gone) continue;
			if (a.isTrigger || b.isTrigger) { Send(a.gameObject, "OnTriggerEnter2D", b); Send(b.gameObject, "OnTriggerEnter2D", a); }
			else { Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { transform = b.transform }); Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { transform = a.transform }); }
		}
		foreach (var (a, b) in touching.Except(now).ToList())
			if (!a.gone && !b.gone && (a.isTrigger || b.isTrigger)) { Send(a.gameObject, "OnTriggerExit2D", b); Send(b.gameObject, "OnTriggerExit2D", a); }
		touching = now;
	}

	internal static void Send(GameObject g, string method, params object[] args) { foreach (var c in g.comps.ToList()) Call(c, method, args); }

	internal static void Call(object target, string method, params object[] args) {
		var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m != null) m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
	}

	internal static GameObject Copy(GameObject o) {
		var g = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
		var t = g.transform;
		t.localPosition = o.transform.localPosition; t.localRotation = o.transform.localRotation; t.localScale = o.transform.localScale;
		foreach (var c in o.comps.Skip(1)) {
			var k = (Component)c.Clone();
			k.gameObject = g;
			if (k is Behaviour b) b.started = false;
			g.comps.Add(k);
		}
		foreach (var kid in o.transform.kids) { var k = Copy(kid.gameObject).transform; k.p = t; t.kids.Add(k); }
		return g;
	}
}

public static class Time {
	public static float deltaTime, time, timeScale = 1;
}

public enum KeyCode { Escape }

// Set by the host part each frame.
public static class Input {
	public static bool mouse, escape;
	internal static bool last;
	public static bool GetMouseButton(int button) => button == 0 && mouse;
	public static bool GetMouseButtonDown(int button) => GetMouseButton(button) && !last;
	public static bool GetMouseButtonUp(int button) => button == 0 && !mouse && last;
	public static bool GetKey(KeyCode key) => key == KeyCode.Escape && escape;
}

public static class Application {
	public static int loadedLevel;
	public static void LoadLevel(int index) { Engine.next = index; }
	public static void LoadLevel(string name) { Engine.next = Engine.scenes.FindIndex(s => s.name == name); }
	public static void Quit() { Engine.quit = true; }
	/// <summary>
	/// This stub only prints the URL; Unity opens it in the browser.
	/// </summary>
	public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
}

// Kept in a plain file, key=value a line, so that values outlast the program as on a phone.
public static class PlayerPrefs {
	const string path = "playerprefs.txt";
	static Dictionary<string, int> Read() => File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
	public static int GetInt(string key) => Read().TryGetValue(key, out int v) ? v : 0;
	public static bool HasKey(string key) => Read().ContainsKey(key);
	public static void SetInt(string key, int value) { var d = Read(); d[key] = value; File.WriteAllLines(path, d.Select(e => e.Key + "=" + e.Value)); }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}
}

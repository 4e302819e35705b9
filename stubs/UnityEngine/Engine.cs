// Stand-in for Unity's player loop and its static services (Time, Input, Debug, Application,
// SceneManager, PlayerPrefs, WaitForSeconds). Engine is not Unity's API: it is what the host and the
// tests drive: how a scene index is built, one frame of a given length, a key press, a fresh start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class Engine {
	// Builds the objects of a scene index, as the scene file would hold them.
	public static Action<int> Build;
	public static int scene;
	internal static List<GameObject> all = new List<GameObject>(), doomed = new List<GameObject>();
	internal static List<MonoBehaviour> fresh = new List<MonoBehaviour>();
	internal static int? pending;
	internal static KeyCode? key;
	static KeyCode? pressed;
	static double clock;
	static List<Routine> routines = new List<Routine>();
	static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();

	class Routine {
		public MonoBehaviour owner;
		public IEnumerator steps;
		public double until;
	}

	// Everything goes, saved PlayerPrefs are read again, and scene 0 is built: a restart.
	public static void Reset() {
		foreach (GameObject g in all.ToList())
			Kill(g);
		routines.Clear();
		touching.Clear();
		pending = null;
		pressed = null;
		Time.timeScale = 1;
		Random.source = new System.Random(1);
		PlayerPrefs.Read();
		Load(0);
	}

	public static void Press(KeyCode k) { pressed = k; }

	public static void Frame(float seconds) {
		Time.deltaTime = seconds * Time.timeScale;
		clock += Time.deltaTime;
		key = pressed;
		pressed = null;
		Triggers();
		StartAll();
		foreach (MonoBehaviour b in Behaviours())
			if (Live(b))
				Send(b, "Update");
		foreach (Routine r in routines.ToList())
			if (r.until <= clock && !Step(r))
				routines.Remove(r);
		foreach (MonoBehaviour b in Behaviours())
			if (Live(b))
				Send(b, "LateUpdate");
		foreach (GameObject g in doomed.ToList())
			Kill(g);
		doomed.Clear();
		key = null;
		if (pending is int next)
			Load(next);
	}

	static void Load(int index) {
		pending = null;
		foreach (GameObject g in all.ToList())
			if (!Root(g.transform).gameObject.kept)
				Kill(g);
		scene = index;
		Build(index);
		Awake();
		// A loaded scene has started before any input reaches it.
		StartAll();
	}

	static void StartAll() {
		foreach (MonoBehaviour b in Behaviours())
			if (!b.started && Live(b)) {
				b.started = true;
				Send(b, "Start");
			}
	}

	internal static void Awake() {
		List<MonoBehaviour> woken = fresh.ToList();
		fresh.Clear();
		foreach (MonoBehaviour b in woken)
			if (Live(b))
				Send(b, "Awake");
	}

	internal static void Kill(GameObject g) {
		if (g.destroyed)
			return;
		foreach (Transform child in g.transform.children.ToList())
			Kill(child.gameObject);
		g.destroyed = true;
		foreach (Component c in g.components) {
			c.destroyed = true;
			if (c is MonoBehaviour)
				Send(c, "OnDestroy");
		}
		all.Remove(g);
		g.transform.parent = null;
	}

	internal static void Start(MonoBehaviour owner, IEnumerator steps) {
		Routine r = new Routine { owner = owner, steps = steps };
		if (Step(r))
			routines.Add(r);
	}

	// Runs a coroutine to its next yield; false once it has ended or its object is gone.
	static bool Step(Routine r) {
		try {
			if (!r.owner || !r.steps.MoveNext())
				return false;
			r.until = clock + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
			return true;
		} catch (Exception e) {
			Console.WriteLine(e);
			return false;
		}
	}

	// Calls a message or a button's method by name, as Unity does; an exception is printed and the
	// game goes on. False when the component has no such method.
	public static bool Send(Component c, string method, params object[] args) {
		MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (m == null)
			return false;
		try {
			m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
		} catch (TargetInvocationException e) {
			Console.WriteLine(e.InnerException);
		}
		return true;
	}

	static List<MonoBehaviour> Behaviours() {
		return all.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}

	static bool Live(Component c) { return c && c.gameObject.activeInHierarchy; }

	static Transform Root(Transform t) { return t.parent ? Root(t.parent) : t; }

	// Two colliders of different bodies, one a trigger, touch while their centres are closer than
	// their radii added up; a collider destroyed meanwhile sends nothing.
	static void Triggers() {
		List<SphereCollider> colliders = all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<SphereCollider>()).ToList();
		HashSet<(SphereCollider, SphereCollider)> now = new HashSet<(SphereCollider, SphereCollider)>();
		for (int i = 0; i < colliders.Count; i++)
			for (int j = i + 1; j < colliders.Count; j++) {
				SphereCollider a = colliders[i], b = colliders[j];
				if ((a.isTrigger || b.isTrigger) && Root(a.transform) != Root(b.transform)
					&& (a.transform.position - b.transform.position).magnitude < a.radius + b.radius)
					now.Add((a, b));
			}
		foreach ((SphereCollider a, SphereCollider b) in now.Except(touching).ToList())
			Touch(a, b, "OnTriggerEnter");
		foreach ((SphereCollider a, SphereCollider b) in touching.Except(now).ToList())
			if (a && b)
				Touch(a, b, "OnTriggerExit");
		touching = now;
	}

	static void Touch(Collider a, Collider b, string message) {
		foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
			Send(m, message, b);
		foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
			Send(m, message, a);
	}
}

public static class Time {
	public static float deltaTime { get; internal set; }
	public static float timeScale = 1;
}

// Counts scaled time, so it holds while timeScale is 0.
public class WaitForSeconds {
	internal float seconds;

	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public enum KeyCode { Escape }

public static class Input {
	public static bool GetKeyDown(KeyCode key) { return Engine.key == key; }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public static class Application {
	public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }

	// Every scene is local, so it is always fully streamed.
	public static float GetStreamProgressForLevel(int levelIndex) { return 1; }
}

// Kept in a file beside the program, so saved progress survives a restart as on a device.
public static class PlayerPrefs {
	public static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
	static Dictionary<string, object> values = new Dictionary<string, object>();

	internal static void Read() {
		values = !File.Exists(path) ? new Dictionary<string, object>() : File.ReadAllLines(path).Select(l => l.Split('\t'))
			.ToDictionary(p => p[0], p => p[1] == "int" ? int.Parse(p[2]) : (object)float.Parse(p[2], CultureInfo.InvariantCulture));
	}

	public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
	public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0; }
	public static void SetInt(string key, int value) { values[key] = value; }
	public static void SetFloat(string key, float value) { values[key] = value; }
	public static bool HasKey(string key) { return values.ContainsKey(key); }

	public static void Save() {
		File.WriteAllLines(path, values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
	}

	public static void DeleteAll() {
		values.Clear();
		File.Delete(path);
	}
}

}

namespace UnityEngine.SceneManagement {

public static class SceneManager {
	// The scene changes at the end of the frame.
	public static void LoadScene(int sceneBuildIndex) { Engine.pending = sceneBuildIndex; }
}

}

// Stand-in for the engine's player loop (no engine here): holds the scene, runs frames and feeds input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine;

/// <summary>
/// Used by the example and the tests only. Scenes are builders registered by name; a frame runs Start,
/// input, Update, coroutines, LateUpdate, triggers, destruction and a requested level load, in that
/// order, at a fixed step of real time.
/// </summary>
public static class Host {
	public const float Step = 1f / 30f;

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Component> comps = new List<Component>();
	internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	internal static int suppress;
	internal static string requested;
	static int frame;
	static readonly List<Coroutine> routines = new List<Coroutine>();
	static readonly List<Object> doomed = new List<Object>();
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
	static List<(Collider, Collider)> touching = new List<(Collider, Collider)>();

	public static bool QuitRequested { get; internal set; }

	public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToArray();

	public static void RegisterScene (string name, Action builder) {
		scenes[name] = builder;
	}

	/// <summary>
	/// Destroys the scene's objects, builds the named scene with nothing awake, then wakes each
	/// component of each active object in creation order.
	/// </summary>
	public static void LoadScene (string name) {
		if (!scenes.TryGetValue(name, out Action builder)) {
			Debug.Log("Scene " + name + " is not registered");
			return;
		}
		foreach (GameObject g in objects) g.destroyed = true;
		foreach (Component c in comps) c.destroyed = true;
		Finish(comps.ToList());
		objects.Clear();
		comps.Clear();
		routines.Clear();
		doomed.Clear();
		touching.Clear();
		Time.level = 0;
		Application.loadedLevelName = name;
		suppress++;
		try {
			builder();
		} finally {
			suppress--;
		}
		for (int i = 0; i < comps.Count; i++)
			if (!comps[i].destroyed && comps[i].gameObject.activeInHierarchy) Wake(comps[i]);
	}

	/// <summary>
	/// Takes the prefab and its children out of the scene: never woken, kept across loads.
	/// </summary>
	public static void RegisterPrefab (string resourcesPath, GameObject prefab) {
		prefabs[resourcesPath] = prefab;
		foreach (GameObject g in Tree(prefab)) {
			g.inScene = false;
			objects.Remove(g);
			foreach (Component c in g.comps) comps.Remove(c);
		}
	}

	public static GameObject Find (string nameOrPath) => GameObject.Find(nameOrPath);

	public static void Frame () {
		Frame(null);
	}

	public static void Run (float seconds) {
		int n = Math.Max(1, (int)Math.Ceiling(seconds / Step - 1e-4));
		for (int i = 0; i < n; i++) Frame();
	}

	/// <summary>
	/// Two frames: press on the object's screen point, then release there.
	/// </summary>
	public static void Tap (GameObject go) {
		Vector3 p = Camera.ToScreen(go.transform.position);
		Frame(() => Press(go, p, TouchPhase.Began, new Vector2(), "OnMouseDown"));
		Frame(() => Press(go, p, TouchPhase.Ended, new Vector2(), "OnMouseUp"));
	}

	/// <summary>
	/// Press on the object, move dx pixels over five frames, release.
	/// </summary>
	public static void Drag (GameObject go, float dx) {
		Vector3 p = Camera.ToScreen(go.transform.position);
		Frame(() => Press(go, p, TouchPhase.Began, new Vector2(), "OnMouseDown"));
		for (int i = 0; i < 5; i++) {
			p.x += dx / 5;
			Frame(() => Press(go, p, TouchPhase.Moved, new Vector2(dx / 5, 0), "OnMouseDrag"));
		}
		Frame(() => Press(go, p, TouchPhase.Ended, new Vector2(), "OnMouseUp"));
	}

	public static void ReleaseKey (KeyCode key) {
		Frame(() => Input.key = key);
	}

	public static void Reset () {
		objects.Clear();
		comps.Clear();
		prefabs.Clear();
		routines.Clear();
		doomed.Clear();
		scenes.Clear();
		touching.Clear();
		suppress = 0;
		frame = 0;
		requested = null;
		QuitRequested = false;
		PlayerPrefs.DeleteAll();
		Time.t = Time.level = Time.real = 0;
		Time.deltaTime = 0;
		Time.timeScale = 1;
		Input.Clear();
		Input.mouse = Vector3.zero;
		Screen.width = 800;
		Screen.height = 480;
		Random.seed = 0;
		Application.loadedLevelName = "";
	}

	static void Frame (Action input) {
		frame++;
		Time.real += Step;
		Time.deltaTime = Step * Time.timeScale;
		Time.t += Time.deltaTime;
		Time.level += Time.deltaTime;
		try {
			for (bool any = true; any; ) {
				any = false;
				foreach (Component c in comps.ToArray())
					if (c.live && !c.started && !c.destroyed) {
						c.started = any = true;
						Call(c, "Start");
					}
			}
			input?.Invoke();
			Each("Update");
			foreach (Coroutine r in routines.ToArray())
				if (Due(r)) Resume(r);
			routines.RemoveAll(r => r.done);
			Each("LateUpdate");
			Triggers();
			while (doomed.Count > 0) Bury();
			if (requested != null) {
				string s = requested;
				requested = null;
				LoadScene(s);
			}
		} finally {
			Input.Clear();
		}
	}

	// As in the engine, a behaviour enabled during a pass gets the message from the next pass on.
	static void Each (string message) {
		foreach (Component c in comps.Where(c => c.live && c.started).ToArray())
			if (c.live && !c.destroyed) Call(c, message);
	}

	// Mouse messages need an enabled collider on the object, as the engine's do.
	static void Press (GameObject go, Vector3 p, TouchPhase phase, Vector2 delta, string message) {
		Input.mouse = p;
		Input.up = phase == TouchPhase.Ended;
		Input.touches = new[] { new Touch { phase = phase, position = new Vector2(p.x, p.y), deltaPosition = delta, deltaTime = Step } };
		if (go && go.activeInHierarchy && go.GetComponents<Collider>().Any(c => c.enabled)) go.Send(message, null);
	}

	internal static List<Collider> Colliders () {
		List<Collider> list = new List<Collider>();
		foreach (Component c in comps)
			if (c is Collider k && !k.destroyed && k.enabled && k.gameObject.activeInHierarchy) list.Add(k);
		return list;
	}

	static void Triggers () {
		List<Collider> cols = Colliders();
		List<(Collider, Collider)> now = new List<(Collider, Collider)>();
		for (int i = 0; i < cols.Count; i++)
			for (int j = i + 1; j < cols.Count; j++)
				if ((cols[i].isTrigger || cols[j].isTrigger) && !ReferenceEquals(cols[i].go, cols[j].go) && cols[i].Overlaps(cols[j])) now.Add((cols[i], cols[j]));
		foreach ((Collider a, Collider b) in now) {
			string m = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
			a.go.Send(m, b);
			b.go.Send(m, a);
		}
		foreach ((Collider a, Collider b) in touching)
			if (!now.Contains((a, b)) && !a.destroyed && !b.destroyed) {
				a.go.Send("OnTriggerExit", b);
				b.go.Send("OnTriggerExit", a);
			}
		touching = now;
	}

	internal static void Wake (Component c) {
		if (!c.awake) {
			c.awake = true;
			Call(c, "Awake");
		}
		if (!c.live && !c.destroyed && (c is not Behaviour b || b.enabled) && c.gameObject.activeInHierarchy) {
			c.live = true;
			Call(c, "OnEnable");
		}
	}

	internal static void Sleep (Component c) {
		if (!c.live) return;
		c.live = false;
		Call(c, "OnDisable");
	}

	/// <summary>
	/// After an object's activity in the hierarchy changed: wake and enable, or disable and stop the
	/// coroutines of, the components that changed with it.
	/// </summary>
	internal static void ActiveChanged (GameObject g, bool was) {
		bool now = g.activeInHierarchy;
		if (now == was || !g.inScene || suppress > 0) return;
		List<Component> list = new List<Component>();
		Collect(g, list);
		foreach (Component c in list)
			if (!now) {
				Sleep(c);
				StopRoutines(c);
			} else if (!c.destroyed && c.gameObject.activeInHierarchy) {
				Wake(c);
			}
	}

	static void Collect (GameObject g, List<Component> list) {
		list.AddRange(g.comps);
		foreach (Transform k in g.transform.kids)
			if (k.gameObject.active) Collect(k.gameObject, list);
	}

	static List<GameObject> Tree (GameObject g) {
		List<GameObject> list = new List<GameObject> { g };
		for (int i = 0; i < list.Count; i++)
			foreach (Transform k in list[i].transform.kids) list.Add(k.gameObject);
		return list;
	}

	internal static void Doom (Object o) {
		if (o is Transform) return;
		if (o is GameObject g)
			foreach (GameObject x in Tree(g)) {
				x.destroyed = true;
				foreach (Component c in x.comps) c.destroyed = true;
			}
		o.destroyed = true;
		doomed.Add(o);
	}

	static void Bury () {
		Object[] list = doomed.ToArray();
		doomed.Clear();
		foreach (Object o in list)
			if (o is GameObject g) {
				List<GameObject> tree = Tree(g);
				Finish(tree.SelectMany(x => x.comps).ToList());
				g.transform.parentT?.kids.Remove(g.transform);
				foreach (GameObject x in tree) objects.Remove(x);
			} else if (o is Component c) {
				Finish(new List<Component> { c });
				c.go.comps.Remove(c);
			}
	}

	static void Finish (List<Component> list) {
		foreach (Component c in list) {
			StopRoutines(c);
			Sleep(c);
		}
		foreach (Component c in list) {
			if (c.awake) Call(c, "OnDestroy");
			comps.Remove(c);
		}
	}

	internal static Coroutine Begin (MonoBehaviour owner, IEnumerator it) {
		Coroutine r = new Coroutine { owner = owner, it = it };
		Resume(r);
		if (!r.done) routines.Add(r);
		return r;
	}

	// null waits a frame, WaitForSeconds scaled time, a routine or Coroutine its end.
	static void Resume (Coroutine r) {
		if (!r.it.MoveNext()) {
			r.done = true;
			return;
		}
		r.frame = frame;
		r.until = Time.t;
		r.wait = null;
		object y = r.it.Current;
		if (y is WaitForSeconds w) r.until += w.seconds;
		else if (y is IEnumerator e) r.wait = Begin(r.owner, e);
		else if (y is Coroutine c) r.wait = c;
	}

	static bool Due (Coroutine r) {
		if (r.owner.destroyed) r.done = true;
		return !r.done && frame > r.frame && Time.t + 1e-5 >= r.until && (r.wait == null || r.wait.done);
	}

	static void StopRoutines (Component c) {
		foreach (Coroutine r in routines)
			if (ReferenceEquals(r.owner, c)) r.done = true;
	}

	internal static bool Call (Component c, string name, object arg = null) {
		MethodInfo m = Method(c.GetType(), name);
		if (m == null) return false;
		Invoke(m, c, arg);
		return true;
	}

	/// <summary>
	/// The instance method of that name with at most one parameter, any access, on the most derived
	/// type that declares one.
	/// </summary>
	internal static MethodInfo Method (Type type, string name) {
		if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
		for (Type t = type; m == null && t != typeof(Component); t = t.BaseType)
			m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
		return methods[(type, name)] = m;
	}

	internal static object Invoke (MethodInfo m, object target, object arg) {
		ParameterInfo[] ps = m.GetParameters();
		if (ps.Length == 1 && arg is IConvertible && !ps[0].ParameterType.IsInstanceOfType(arg))
			arg = Convert.ChangeType(arg, ps[0].ParameterType, CultureInfo.InvariantCulture);
		try {
			return m.Invoke(target, ps.Length == 0 ? null : new[] { arg });
		} catch (TargetInvocationException e) {
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
	}
}

// Stand-in for the engine's GameObject (no engine here): components, activation, lookups and messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

/// <summary>
/// Find and the tag lookups see only live objects active in the hierarchy, in creation order.
/// </summary>
public sealed class GameObject : Object {
	internal readonly List<Component> comps = new List<Component>();
	internal bool active = true, inScene = true;

	public string tag { get; set; } = "Untagged";
	public Transform transform { get; }
	public GameObject gameObject => this;
	public bool activeSelf => active;
	public bool activeInHierarchy => active && (transform.parentT is null || transform.parentT.gameObject.activeInHierarchy);
	public AudioSource audio => GetComponent<AudioSource>();

	public GameObject (string name) {
		this.name = name;
		Host.objects.Add(this);
		transform = new Transform();
		Attach(transform);
	}

	internal void Attach (Component c) {
		c.go = this;
		comps.Add(c);
		if (inScene) Host.comps.Add(c);
	}

	public void SetActive (bool value) {
		if (active == value) return;
		bool was = activeInHierarchy;
		active = value;
		Host.ActiveChanged(this, was);
	}

	public T AddComponent<T> () where T : Component {
		T c = (T)Activator.CreateInstance(typeof(T), true);
		Attach(c);
		if (inScene && Host.suppress == 0 && activeInHierarchy) Host.Wake(c);
		return c;
	}

	public T GetComponent<T> () where T : Component {
		foreach (Component c in comps)
			if (c is T t) return t;
		return null;
	}

	public Component GetComponent (string type) => comps.FirstOrDefault(c => c.GetType().Name == type);

	public T[] GetComponents<T> () where T : Component => comps.OfType<T>().ToArray();

	public T[] GetComponentsInChildren<T> () where T : Component {
		List<T> list = new List<T>();
		Gather(this, list);
		return list.ToArray();
	}

	static void Gather<T> (GameObject g, List<T> list) {
		list.AddRange(g.comps.OfType<T>());
		foreach (Transform k in g.transform.kids)
			if (k.gameObject.active) Gather(k.gameObject, list);
	}

	public void SendMessage (string methodName, object value = null) {
		// A missing receiver only prints a line to standard output; Unity's default option logs it
		// as an error.
		if (!Send(methodName, value)) Debug.Log("SendMessage " + methodName + " has no receiver!");
	}

	internal bool Send (string methodName, object value) {
		bool any = false;
		foreach (Component c in comps.ToArray())
			if (!c.destroyed) any |= Host.Call(c, methodName, value);
		return any;
	}

	// A name with '/' is a path: the object named last, under parents named as the parts before it.
	public static GameObject Find (string name) {
		// Empty parts are dropped, so a leading '/' does not restrict the match to root objects as
		// it does in Unity.
		string[] parts = name.Split('/', StringSplitOptions.RemoveEmptyEntries);
		foreach (GameObject g in Live()) {
			Transform t = g.transform;
			int i = parts.Length - 1;
			while (i >= 0 && t is not null && t.name == parts[i]) {
				t = t.parentT;
				i--;
			}
			if (i < 0) return g;
		}
		return null;
	}

	public static GameObject FindGameObjectWithTag (string tag) => Live().FirstOrDefault(g => g.tag == tag);

	public static GameObject FindWithTag (string tag) => FindGameObjectWithTag(tag);

	public static GameObject[] FindGameObjectsWithTag (string tag) => Live().Where(g => g.tag == tag).ToArray();

	static IEnumerable<GameObject> Live () => Host.objects.Where(g => !g.destroyed && g.activeInHierarchy).ToArray();
}

// Stand-in for the tweening library the scripts call: each tween is a component on its target that moves, scales or colours it.
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// A tween runs after its delay for its time (or distance / speed), on scaled time unless
/// ignoretimescale; all easing is linear. At the end it sets the exact target, sends oncomplete to
/// the target and removes itself; pingPong goes back and forth for ever.
/// </summary>
public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeInBack, easeOutElastic, easeInBounce, easeOutQuint }
	public enum LoopType { none, pingPong }

	string kind;
	Hashtable args;
	Vector3 from, to;
	Color spriteFrom, textFrom, color;
	float time, delay, elapsed;
	bool real, pingPong, local, begun;

	public static Hashtable Hash (params object[] args) {
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) {
		Launch(target, "move", args);
	}

	public static void ScaleTo (GameObject target, Hashtable args) {
		Launch(target, "scale", args);
	}

	/// <summary>
	/// Swells the scale by x, y, z and returns to the starting scale at the end.
	/// </summary>
	public static void PunchScale (GameObject target, Hashtable args) {
		Launch(target, "punch", args);
	}

	public static void ColorTo (GameObject target, Hashtable args) {
		Launch(target, "color", args);
	}

	// A new tween replaces the running one of the same kind on the target.
	static void Launch (GameObject target, string kind, Hashtable args) {
		foreach (iTween t in target.GetComponents<iTween>())
			if (t && t.kind == kind) Destroy(t);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.time = Get(args, "time", 1);
		tween.delay = Get(args, "delay", 0);
		tween.real = args.Contains("ignoretimescale") && Convert.ToBoolean(args["ignoretimescale"]);
		tween.local = args.Contains("islocal") && Convert.ToBoolean(args["islocal"]);
		tween.pingPong = args.Contains("looptype") && args["looptype"].ToString().ToLower() == "pingpong";
	}

	static float Get (Hashtable h, string key, float value) => h.Contains(key) ? Convert.ToSingle(h[key]) : value;

	Vector3 Axes (Vector3 v) => new Vector3(Get(args, "x", v.x), Get(args, "y", v.y), Get(args, "z", v.z));

	void Begin () {
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		TextMesh text = GetComponent<TextMesh>();
		if (kind == "move") {
			from = local ? transform.localPosition : transform.position;
			to = args.Contains("position") ? (Vector3)args["position"] : Axes(from);
		} else if (kind == "scale") {
			from = transform.localScale;
			to = Axes(from);
		} else if (kind == "punch") {
			from = transform.localScale;
			to = Axes(Vector3.zero);
		} else {
			if (sprite) spriteFrom = sprite.color;
			if (text) textFrom = text.color;
			color = (Color)args["color"];
		}
		if (args.Contains("speed")) time = Vector3.Distance(from, to) / Get(args, "speed", 1);
	}

	void Update () {
		elapsed += real ? Host.Step : Time.deltaTime;
		if (elapsed < delay) return;
		if (!begun) {
			begun = true;
			Begin();
		}
		float p = time > 0 ? (elapsed - delay) / time : 1;
		if (pingPong) {
			p %= 2;
			Apply(p > 1 ? 2 - p : p);
		} else if (p < 1) {
			Apply(p);
		} else {
			Apply(1);
			if (args.Contains("oncomplete")) gameObject.Send((string)args["oncomplete"], null);
			Destroy(this);
		}
	}

	void Apply (float p) {
		if (kind == "move") {
			Vector3 v = from + (to - from) * p;
			if (local) transform.localPosition = v;
			else transform.position = v;
		} else if (kind == "scale") {
			transform.localScale = from + (to - from) * p;
		} else if (kind == "punch") {
			transform.localScale = from + to * (float)Math.Sin(p * Math.PI);
		} else {
			SpriteRenderer sprite = GetComponent<SpriteRenderer>();
			TextMesh text = GetComponent<TextMesh>();
			if (sprite) sprite.color = Mix(spriteFrom, color, p);
			if (text) text.color = Mix(textFrom, color, p);
		}
	}

	static Color Mix (Color a, Color b, float p) => new Color(a.r + (b.r - a.r) * p, a.g + (b.g - a.g) * p, a.b + (b.b - a.b) * p, a.a + (b.a - a.a) * p);
}

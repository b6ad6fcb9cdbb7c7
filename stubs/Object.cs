// Stand-in for the engine's base object (no engine here): names, destroyed-as-null, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

/// <summary>
/// A destroyed object is false and equals null at once; it leaves the scene at the end of the frame.
/// Instantiate copies a whole hierarchy, remapping references that point into it.
/// </summary>
public class Object {
	internal bool destroyed;
	string objectName;

	public virtual string name { get => objectName; set => objectName = value; }

	public static implicit operator bool (Object o) => o is not null && !o.destroyed;

	public static bool operator == (Object a, Object b) {
		bool an = !a, bn = !b;
		return an || bn ? an && bn : ReferenceEquals(a, b);
	}

	public static bool operator != (Object a, Object b) => !(a == b);

	/// <summary>
	/// Equals compares references only, so a destroyed object's Equals(null) is false here, unlike
	/// Unity, whose Equals compares as == does.
	/// </summary>
	public override bool Equals (object o) => ReferenceEquals(this, o);

	public override int GetHashCode () => base.GetHashCode();

	public static void Destroy (Object obj) {
		if (obj) Host.Doom(obj);
	}

	/// <summary>
	/// Only a GameObject can be cloned here; a component fails the cast, where Unity clones the
	/// component's object and returns the copy.
	/// </summary>
	public static Object Instantiate (Object original) => Clone((GameObject)original, null);

	/// <summary>
	/// The rotation argument is ignored and the clone's angles are set to zero; Unity applies the
	/// given rotation.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) => Clone((GameObject)original, position);

	static GameObject Clone (GameObject src, Vector3? at) {
		Dictionary<Object, Object> map = new Dictionary<Object, Object>();
		GameObject root;
		Host.suppress++;
		try {
			root = Copy(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.localPosition = at ?? src.transform.position;
			root.transform.localEulerAngles = at.HasValue ? Vector3.zero : src.transform.eulerAngles;
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component c && c is not Transform) CopyFields(c, (Component)pair.Value, map);
		} finally {
			Host.suppress--;
		}
		Host.ActiveChanged(root, false);
		return root;
	}

	static GameObject Copy (GameObject s, Transform parent, Dictionary<Object, Object> map) {
		GameObject g = new GameObject(s.name) { tag = s.tag, active = s.active };
		Transform t = g.transform, o = s.transform;
		map[s] = g;
		map[o] = t;
		t.localPosition = o.localPosition;
		t.localEulerAngles = o.localEulerAngles;
		t.localScale = o.localScale;
		if (parent is not null) {
			t.parentT = parent;
			parent.kids.Add(t);
		}
		foreach (Component c in s.comps)
			if (c is not Transform && !c.destroyed) {
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				g.Attach(n);
				map[c] = n;
			}
		foreach (Transform k in o.kids) Copy(k.gameObject, t, map);
		return g;
	}

	// Engine components copy all their state; game scripts copy what the engine would save: public fields.
	static void CopyFields (Component s, Component d, Dictionary<Object, Object> map) {
		for (Type t = s.GetType(); t != typeof(Component); t = t.BaseType) {
			bool engine = t.Assembly == typeof(Object).Assembly;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if ((engine || f.IsPublic && !f.IsInitOnly) && Kept(f))
					f.SetValue(d, CopyValue(f.GetValue(s), map));
		}
	}

	static bool Kept (FieldInfo f) => !f.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(f.FieldType);

	static object CopyValue (object v, Dictionary<Object, Object> map) {
		switch (v) {
			case null:
				return null;
			case Object o:
				return map.TryGetValue(o, out Object m) ? m : o;
			case Array a:
				Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), map), i);
				return r;
		}
		Type t = v.GetType();
		if (v is IList list && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) {
			IList n = (IList)Activator.CreateInstance(t);
			foreach (object e in list) n.Add(CopyValue(e, map));
			return n;
		}
		if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Namespace?.StartsWith("System") != true && v is not Delegate) {
			object n = Activator.CreateInstance(t, true);
			foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (Kept(f)) f.SetValue(n, CopyValue(f.GetValue(v), map));
			return n;
		}
		return v;
	}
}

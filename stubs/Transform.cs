// Stand-in for the engine's Transform (no engine here): position, angles, scale and the parent chain.
using System;
using System.Collections.Generic;

namespace UnityEngine;

/// <summary>
/// World position and angles are the parent's plus the local ones; parents' rotation and scale are
/// ignored.
/// </summary>
public class Transform : Component {
	internal Transform parentT;
	internal readonly List<Transform> kids = new List<Transform>();

	public Vector3 localPosition;
	public Vector3 localEulerAngles;
	public Vector3 localScale = new Vector3(1, 1, 1);

	internal Transform () {}

	public Vector3 position {
		get => parentT is null ? localPosition : parentT.position + localPosition;
		set => localPosition = parentT is null ? value : value - parentT.position;
	}

	public Vector3 eulerAngles {
		get => parentT is null ? localEulerAngles : parentT.eulerAngles + localEulerAngles;
		set => localEulerAngles = parentT is null ? value : value - parentT.eulerAngles;
	}

	/// <summary>
	/// Re-parenting keeps the world position and angles, and wakes or disables the object if its
	/// activity in the hierarchy changes.
	/// </summary>
	public Transform parent {
		get => parentT;
		set {
			Vector3 p = position, e = eulerAngles;
			bool was = gameObject.activeInHierarchy;
			parentT?.kids.Remove(this);
			parentT = value;
			value?.kids.Add(this);
			position = p;
			eulerAngles = e;
			Host.ActiveChanged(gameObject, was);
		}
	}

	public int childCount => kids.Count;

	public Transform GetChild (int index) => kids[index];

	public Transform FindChild (string name) => kids.Find(k => k.name == name);

	public void LookAt (Transform target) {
		LookAt(target.position);
	}

	public void LookAt (Vector3 worldPosition) {
		Vector3 d = worldPosition - position;
		if (d.sqrMagnitude == 0) return;
		double yaw = Math.Atan2(d.x, d.z), pitch = -Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
		eulerAngles = new Vector3((float)(pitch * 180 / Math.PI), (float)(yaw * 180 / Math.PI), 0);
	}
}

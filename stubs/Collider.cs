// Stand-in for the engine's Collider (no engine here): an axis-aligned box for triggers and raycasts.
using System;

namespace UnityEngine;

public class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;

	internal virtual Vector3 Size => Vector3.zero;
	internal virtual Vector3 Center => Vector3.zero;

	/// <summary>
	/// The box is the collider's size and centre times the object's localScale, at its position.
	/// </summary>
	internal void Bounds (out Vector3 min, out Vector3 max) {
		Vector3 s = transform.localScale, z = Size, c = Center;
		Vector3 half = new Vector3(Math.Abs(z.x * s.x), Math.Abs(z.y * s.y), Math.Abs(z.z * s.z)) / 2;
		Vector3 mid = transform.position + new Vector3(c.x * s.x, c.y * s.y, c.z * s.z);
		min = mid - half;
		max = mid + half;
	}

	internal bool Overlaps (Collider other) {
		Bounds(out Vector3 a0, out Vector3 a1);
		other.Bounds(out Vector3 b0, out Vector3 b1);
		return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
	}
}

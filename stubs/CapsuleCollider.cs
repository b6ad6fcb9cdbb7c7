// Stand-in for the engine's CapsuleCollider (no engine here): its box is upright along y.
using System;

namespace UnityEngine;

public class CapsuleCollider : Collider {
	public float radius = 0.5f;
	public float height = 2;

	internal override Vector3 Size => new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
}

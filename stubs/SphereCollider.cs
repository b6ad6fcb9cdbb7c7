// Stand-in for the engine's SphereCollider (no engine here): its box is a cube of the diameter.
namespace UnityEngine;

public class SphereCollider : Collider {
	public float radius = 0.5f;

	internal override Vector3 Size => new Vector3(2 * radius, 2 * radius, 2 * radius);
}

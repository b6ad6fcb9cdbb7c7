// Stand-in for the engine's BoxCollider (no engine here).
namespace UnityEngine;

public class BoxCollider : Collider {
	public Vector3 center;
	public Vector3 size = new Vector3(1, 1, 1);

	internal override Vector3 Size => size;
	internal override Vector3 Center => center;
}

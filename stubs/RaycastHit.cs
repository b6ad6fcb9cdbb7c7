// Stand-in for the engine's RaycastHit (no engine here).
namespace UnityEngine;

public struct RaycastHit {
	public Collider collider;
	public Vector3 point;
	public float distance;
}

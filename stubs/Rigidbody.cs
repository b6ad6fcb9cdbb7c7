// Stand-in for the engine's Rigidbody (no engine here): no physics runs, only the flag is kept.
namespace UnityEngine;

public class Rigidbody : Component {
	public bool isKinematic;
}

// Stand-in for the engine's Touch (no engine here).
namespace UnityEngine;

public struct Touch {
	public TouchPhase phase;
	public Vector2 position, deltaPosition;
	public float deltaTime;
}

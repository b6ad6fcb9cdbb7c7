// Stand-in for the engine's Renderer (no engine here): nothing is drawn, only its settings are kept.
namespace UnityEngine;

public class Renderer : Component {
	public bool enabled = true;
	public int sortingOrder;
}

// Stand-in for the engine's GUITexture (no engine here): only its pixel inset is kept.
namespace UnityEngine;

public class GUITexture : Behaviour {
	public Rect pixelInset;
}

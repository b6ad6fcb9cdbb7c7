// Stand-in for the engine's TextMesh (no engine here): the text and colour it would draw.
namespace UnityEngine;

public class TextMesh : Component {
	public string text = "";
	public Color color = Color.white;
}

// Stand-in for the engine's TextAsset (no engine here): a text file's contents.
namespace UnityEngine;

public class TextAsset : Object {
	public string text { get; }

	public TextAsset (string text) {
		this.text = text;
	}
}

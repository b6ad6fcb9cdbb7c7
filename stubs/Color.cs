// Stand-in for the engine's Color (no engine here).
namespace UnityEngine;

public struct Color {
	public float r, g, b, a;

	public Color (float r, float g, float b, float a = 1) {
		this.r = r;
		this.g = g;
		this.b = b;
		this.a = a;
	}

	public static Color blue => new Color(0, 0, 1);
	public static Color white => new Color(1, 1, 1);
}

// Stand-in for the engine's Vector2 (no engine here).
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2 {
	public float x, y;

	public Vector2 (float x, float y) {
		this.x = x;
		this.y = y;
	}

	public float magnitude => (float)Math.Sqrt(x * x + y * y);

	public static Vector2 operator - (Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);

	public override string ToString () => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
}

// Stand-in for the engine's Mathf (no engine here).
using System;

namespace UnityEngine;

public static class Mathf {
	public static float Clamp (float value, float min, float max) => value < min ? min : value > max ? max : value;

	public static float Clamp01 (float value) => Clamp(value, 0, 1);

	public static float Abs (float f) => Math.Abs(f);
}

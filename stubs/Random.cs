// Stand-in for the engine's Random (no engine here): setting seed makes runs repeatable.
namespace UnityEngine;

public static class Random {
	static System.Random rng = new System.Random(0);
	static int s;

	public static int seed {
		get => s;
		set {
			s = value;
			rng = new System.Random(value);
		}
	}

	/// <summary>
	/// The maximum is excluded.
	/// </summary>
	public static int Range (int min, int max) => max > min ? rng.Next(min, max) : min;

	public static float Range (float min, float max) => min + (float)rng.NextDouble() * (max - min);
}

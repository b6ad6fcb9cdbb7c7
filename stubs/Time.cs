// Stand-in for the engine's Time (no engine here): the host advances it a fixed step a frame.
namespace UnityEngine;

public static class Time {
	internal static double t, level, real;

	public static float time => (float)t;
	public static float timeSinceLevelLoad => (float)level;
	public static float realtimeSinceStartup => (float)real;
	public static float deltaTime { get; internal set; }
	public static float timeScale { get; set; } = 1;
}

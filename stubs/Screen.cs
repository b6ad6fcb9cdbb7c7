// Stand-in for the engine's Screen (no engine here): a fixed size that the host may change.
namespace UnityEngine;

public static class Screen {
	public static int width { get; set; } = 800;
	public static int height { get; set; } = 480;
}

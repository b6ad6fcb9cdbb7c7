// Stand-in for the engine's Input (no engine here): the host sets it for one frame.
namespace UnityEngine;

public static class Input {
	internal static Vector3 mouse;
	internal static bool up;
	internal static KeyCode key;
	internal static Touch[] touches = new Touch[0];

	public static Vector3 mousePosition => mouse;
	public static int touchCount => touches.Length;

	public static bool GetMouseButtonUp (int button) => button == 0 && up;

	public static bool GetKeyUp (KeyCode k) => k != KeyCode.None && key == k;

	public static Touch GetTouch (int index) => touches[index];

	internal static void Clear () {
		up = false;
		key = KeyCode.None;
		touches = new Touch[0];
	}
}

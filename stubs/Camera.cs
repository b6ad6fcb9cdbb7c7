// Stand-in for the engine's Camera (no engine here): one fixed orthographic mapping for every camera.
namespace UnityEngine;

/// <summary>
/// Screen = world x, y times 100 plus the screen centre; rays start at z -1000 and run along +z.
/// </summary>
public class Camera : Behaviour {
	public float depth;
	public float farClipPlane = 1000;

	public static Camera main {
		get {
			foreach (Component c in Host.comps)
				if (c is Camera cam && cam && cam.enabled && cam.gameObject.activeInHierarchy && cam.tag == "MainCamera") return cam;
			return null;
		}
	}

	public Ray ScreenPointToRay (Vector3 position) {
		Vector3 w = ScreenToWorldPoint(position);
		return new Ray(new Vector3(w.x, w.y, -1000), new Vector3(0, 0, 1));
	}

	public Vector3 ScreenToWorldPoint (Vector3 position) => new Vector3((position.x - Screen.width / 2f) / 100, (position.y - Screen.height / 2f) / 100, position.z);

	public Vector3 WorldToScreenPoint (Vector3 position) => ToScreen(position);

	internal static Vector3 ToScreen (Vector3 v) => new Vector3(v.x * 100 + Screen.width / 2f, v.y * 100 + Screen.height / 2f, v.z);
}

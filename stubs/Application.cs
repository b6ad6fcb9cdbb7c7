// Stand-in for the engine's Application (no engine here): level loads go to the host.
namespace UnityEngine;

public static class Application {
	public static string loadedLevelName { get; internal set; } = "";

	/// <summary>
	/// The host loads the level at the end of the frame.
	/// </summary>
	public static void LoadLevel (string name) {
		Host.requested = name;
	}

	public static void Quit () {
		Host.QuitRequested = true;
		Debug.Log("Application.Quit");
	}

	public static void OpenURL (string url) {
		Debug.Log("OpenURL: " + url);
	}
}

// Stand-in for the engine's WaitForSeconds (no engine here): a coroutine waits this much scaled time.
namespace UnityEngine;

public class WaitForSeconds {
	internal readonly float seconds;

	public WaitForSeconds (float seconds) {
		this.seconds = seconds;
	}
}

// Stand-in for the engine's MonoBehaviour (no engine here): the base of game scripts, with coroutines.
using System.Collections;

namespace UnityEngine;

public class MonoBehaviour : Behaviour {
	/// <summary>
	/// Runs the routine to its first yield now; the host resumes it in later frames.
	/// </summary>
	public Coroutine StartCoroutine (IEnumerator routine) => Host.Begin(this, routine);

	public Coroutine StartCoroutine (string methodName) => StartCoroutine((IEnumerator)Host.Invoke(Host.Method(GetType(), methodName), this, null));
}

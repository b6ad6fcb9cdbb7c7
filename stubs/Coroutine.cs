// Stand-in for the engine's Coroutine (no engine here): a running routine and what it waits for.
using System.Collections;

namespace UnityEngine;

public sealed class Coroutine {
	internal MonoBehaviour owner;
	internal IEnumerator it;
	internal Coroutine wait;
	internal double until;
	internal int frame;
	internal bool done;

	internal Coroutine () {}
}

// Stand-in for the engine's Debug log (no engine here): lines go to standard output.
using System;

namespace UnityEngine;

public static class Debug {
	public static void Log (object message) {
		Console.WriteLine(message);
	}
}

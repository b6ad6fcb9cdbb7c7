// Stand-in for the engine's AndroidJavaObject (no Android device here): calls are logged.
namespace UnityEngine;

public class AndroidJavaObject {
	internal readonly string className;

	internal AndroidJavaObject (string className) {
		this.className = className;
	}

	public void Call (string methodName, params object[] args) {
		Debug.Log("Android call: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}
}

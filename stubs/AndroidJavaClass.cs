// Stand-in for the engine's AndroidJavaClass (no Android device here): static calls are logged.
namespace UnityEngine;

public class AndroidJavaClass : AndroidJavaObject {
	public AndroidJavaClass (string className) : base(className) {}

	/// <summary>
	/// Returns a stand-in object of the same class; T must be AndroidJavaObject.
	/// </summary>
	public T CallStatic<T> (string methodName, params object[] args) {
		Debug.Log("Android static call: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		return (T)(object)new AndroidJavaObject(className);
	}
}

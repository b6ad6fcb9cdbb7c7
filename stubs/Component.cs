// Stand-in for the engine's Component (no engine here): the part of a GameObject that scripts build on.
namespace UnityEngine;

public class Component : Object {
	internal GameObject go;
	internal bool awake, live, started;

	public GameObject gameObject => go;
	public Transform transform => go.transform;
	public string tag { get => go.tag; set => go.tag = value; }
	public override string name { get => go.name; set => go.name = value; }

	public Animation animation => GetComponent<Animation>();
	public AudioSource audio => GetComponent<AudioSource>();
	public Renderer renderer => GetComponent<Renderer>();
	public Collider collider => GetComponent<Collider>();

	/// <summary>
	/// In this stub T must be a Component, whereas Unity's GetComponent&lt;T&gt; also accepts
	/// interface types.
	/// </summary>
	public T GetComponent<T> () where T : Component => go.GetComponent<T>();

	public Component GetComponent (string type) => go.GetComponent(type);

	public T[] GetComponents<T> () where T : Component => go.GetComponents<T>();

	public T[] GetComponentsInChildren<T> () where T : Component => go.GetComponentsInChildren<T>();

	public void SendMessage (string methodName, object value = null) {
		go.SendMessage(methodName, value);
	}
}

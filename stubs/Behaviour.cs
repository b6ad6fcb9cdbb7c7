// Stand-in for the engine's Behaviour (no engine here): a component that can be enabled and disabled.
namespace UnityEngine;

public class Behaviour : Component {
	internal bool on = true;

	/// <summary>
	/// On an awake object active in the hierarchy, a change calls OnEnable or OnDisable.
	/// </summary>
	public bool enabled {
		get => on;
		set {
			if (on == value) return;
			on = value;
			if (!awake || destroyed || !gameObject.activeInHierarchy) return;
			if (value) Host.Wake(this);
			else Host.Sleep(this);
		}
	}
}

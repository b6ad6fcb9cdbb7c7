using UnityEngine;

/// <summary>
/// Base of the in-mission dialogs; shares no behaviour.
/// </summary>
public class BaseDialog : MonoBehaviour {

	protected void OnEnable () {
	}

	protected void OnDisable () {
	}
}

using UnityEngine;

/// <summary>
/// The player's weapon input state.
/// </summary>
public class InputControl : MonoBehaviour {
	public bool zoomHold;
}

using UnityEngine;

/// <summary>
/// On the "FPSCamera": turns the first-person view.
/// </summary>
public class SmoothMouseLook : MonoBehaviour {

	public void LookAtTarget (Vector3 target) {
		transform.LookAt(target);
	}
}

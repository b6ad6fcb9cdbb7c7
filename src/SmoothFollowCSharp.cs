/*
 * Eases the object toward target.position + offset. Each LateUpdate closes damping × deltaTime of
 * the remaining gap, a tenth of it at damping 5 with 0.02 s frames. Reset jumps straight there.
 */
using UnityEngine;

/// <summary>
/// Eases toward target.position + offset each frame.
/// </summary>
public class SmoothFollowCSharp : MonoBehaviour {

	public Transform target;
	public Vector3 offset;
	public float damping = 5;

	void LateUpdate () {
		transform.position = transform.position + (target.position + offset - transform.position) * (damping * Time.deltaTime);
	}

	public void Reset () {
		transform.position = target.position + offset;
	}
}

/*
 * Keeps a time duration set through SetTimeDuration.
 */
using UnityEngine;

public class UnscaledTimer : MonoBehaviour {

	float timeDelay;

	public void SetTimeDuration (float t) {
		timeDelay = t;
	}
}

/*
 * Carries one public flag telling whether the player's view was zoomed.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour {
	public bool wasZoomed;
}

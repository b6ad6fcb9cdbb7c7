/*
 * Empty MonoBehaviour whose Start and Update do nothing.
 */
using UnityEngine;

public class PlayerSwitchController : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	
	}
}

/*
 * Holds a reference to the weapon behaviour the player currently carries.
 */
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {
	public WeaponBehavior CurrentWeaponBehaviorComponent;
}

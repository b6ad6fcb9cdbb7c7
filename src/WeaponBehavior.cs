using UnityEngine;

/// <summary>
/// The weapon the player holds in first person during a mission.
/// </summary>
public class WeaponBehavior : MonoBehaviour {

	public enum WeaponTypeEnum { Sniper, AssaultRifle, Shotgun, RifleSniper }

	public void SetRendererActive (bool isActive) {
		foreach (Renderer weaponRenderer in GetComponentsInChildren<Renderer>()) {
			weaponRenderer.enabled = isActive;
		}
	}

	public void StartWeapon () {
		gameObject.SetActive(true);
		SetRendererActive(true);
	}

	public InputControl GetInputComponent () {
		return GetComponent<InputControl>();
	}
}

/*
 * Gathers the child transforms of three weapon-category parents into arrays, hides them, and
 * records which Weapon components are flagged primary or secondary, with a later child overwriting
 * an earlier one in the order sniper, rifle, shotgun. SetPrimaryWeapon and SetSecondaryWeapon keep
 * the two slot fields and each Weapon's status in step, then copy the slot weapons' WeaponIndex
 * into GameConstants.PW and SW. The selected weapon is only stored here and read back by
 * ShowSpecs. HideWeapons and the array getters depend on Awake having run first.
 */
using UnityEngine;

public class WeaponsManagementArrayScript : MonoBehaviour {

	public Weapon primaryWeapon = null;
	public Weapon secondaryWeapon = null;

	public Weapon selectedweapon = null;

	public Transform SniperWeaponObject;
	public Transform RifleWeaponObject;
	public Transform ShotgunWeaponObject;

	Transform[] SniperArray;
	Transform[] AssaultRifleArray;
	Transform[] ShotgunArray;

	void Awake () {

		// The arrays are sized from the child counts at Awake, while HideWeapons later loops by
		// the live childCount, so the number of children is expected to stay the same afterwards.
		SniperArray = new Transform[SniperWeaponObject.childCount];
		AssaultRifleArray = new Transform[RifleWeaponObject.childCount];
		ShotgunArray = new Transform[ShotgunWeaponObject.childCount];

		for (int i=0; i<SniperWeaponObject.childCount; i++) {
			SniperArray[i] = SniperWeaponObject.GetChild(i);
			// Every child needs a Weapon component, and its status decides whether it fills the
			// primary or secondary slot.
			AssignWeaponStatus(SniperArray[i].GetComponent<Weapon>());
			SniperArray[i].gameObject.SetActive(false);
		}

		for (int i=0; i<RifleWeaponObject.childCount; i++) {
			AssaultRifleArray[i] = RifleWeaponObject.GetChild(i);
			AssignWeaponStatus(AssaultRifleArray[i].GetComponent<Weapon>());
			AssaultRifleArray[i].gameObject.SetActive(false);
		}

		for (int i=0; i<ShotgunWeaponObject.childCount; i++) {
			ShotgunArray[i] = ShotgunWeaponObject.GetChild(i);
			AssignWeaponStatus(ShotgunArray[i].GetComponent<Weapon>());
			ShotgunArray[i].gameObject.SetActive(false);
		}

		// GameConstants is only written when both slots were found; otherwise its earlier values
		// stay.
		if (primaryWeapon && secondaryWeapon) {
			GameConstants.PW = primaryWeapon.WeaponIndex;
			GameConstants.SW = secondaryWeapon.WeaponIndex;
		}
	}


	public void ShowSpecs () {
		if(GetSelectedWeapon()) {
		Debug.Log("Default Damage: " + GetSelectedWeapon().DefaultDamage);
		Debug.Log("Default Accuracy: " + GetSelectedWeapon().DefaultAccuracy);
		Debug.Log("Default ClipSize: " + GetSelectedWeapon().DefaultClipSize);
		Debug.Log("Default Zoom: " + GetSelectedWeapon().DefaultZoom);
		}
	}


	#region Gets

	public Weapon GetPrimaryWeapon() {
		return primaryWeapon;
	}
	public Weapon GetSecondaryWeapon() {
		return secondaryWeapon;
	}
	public Weapon GetSelectedWeapon() {
		return selectedweapon;
	}

	public void SetSelectedWeapon (Weapon weapon_) {
		selectedweapon = weapon_;
	}

	public Transform[] GetSniperArray () {
		return SniperArray;
	}
	public Transform[] GetAssaultRifleArray () {
		return AssaultRifleArray;
	}
	public Transform[] GetShotgunArray () {
		return ShotgunArray;
	}
	#endregion


	/// <summary>
	/// Weapons with neither status leave both slots unchanged.
	/// </summary>
	void AssignWeaponStatus(Weapon weapon) {
		weapon.gameObject.SetActive(false);
		switch (weapon.WeaponStatus) {
			case Weapon.WeaponPrimarySecondaryStatus.Primary:
				primaryWeapon = weapon;
				break;
			case Weapon.WeaponPrimarySecondaryStatus.Secondary:
				secondaryWeapon = weapon;
				break;
		}
	}


	/// <summary>
	/// Example: primary A, secondary B. Passing B swaps them, so B is primary and A is secondary.
	/// Passing an unassigned C makes C primary, marks A as None and leaves B as secondary.
	/// </summary>
	public void SetPrimaryWeapon (Weapon weapon) {

		if(weapon.WeaponStatus == Weapon.WeaponPrimarySecondaryStatus.Primary) {
			return;
		}

		// SetPrimaryWeapon
		if (weapon.WeaponStatus == Weapon.WeaponPrimarySecondaryStatus.Secondary) {
			weapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.Primary);

			if(primaryWeapon) {
				primaryWeapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.Secondary);
			}

			// switch stuff over
			secondaryWeapon = primaryWeapon;
			primaryWeapon = weapon;
		} else {
			if(primaryWeapon) {
				primaryWeapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.None);
			}
			// Assign to primary
			primaryWeapon = weapon;
			weapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.Primary);

		}
		if(primaryWeapon)	GameConstants.PW = primaryWeapon.WeaponIndex;
		if(secondaryWeapon)	GameConstants.SW = secondaryWeapon.WeaponIndex;
	}

	public void SetSecondaryWeapon (Weapon weapon) {

		if(weapon.WeaponStatus == Weapon.WeaponPrimarySecondaryStatus.Secondary) {
			return;
		}
		
		// SetSecondaryWeapon
		if (weapon.WeaponStatus == Weapon.WeaponPrimarySecondaryStatus.Primary) {
			if(secondaryWeapon) {
				secondaryWeapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.Primary);
			}
			weapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.Secondary);
			
			// switch stuff over
			primaryWeapon = secondaryWeapon;
			secondaryWeapon = weapon;
		} else {
			if(secondaryWeapon) {
				secondaryWeapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.None);
			}
			// Assign to secondary
			secondaryWeapon = weapon;
			weapon.SetStatus(Weapon.WeaponPrimarySecondaryStatus.Secondary);
		}
		// On both paths secondaryWeapon is the passed weapon at this point, so only primaryWeapon
		// can be null, as when a primary was moved to secondary while no secondary was present.
		GameConstants.SW = secondaryWeapon.WeaponIndex;
		if(primaryWeapon)	GameConstants.PW = primaryWeapon.WeaponIndex;
	}

	public void HideWeapons () {

		for (int i=0; i<SniperWeaponObject.childCount; i++) {
			SniperArray[i].gameObject.SetActive(false);
		}
		for (int i=0; i<RifleWeaponObject.childCount; i++) {
			AssaultRifleArray[i].gameObject.SetActive(false);
		}
		for (int i=0; i<ShotgunWeaponObject.childCount; i++) {
			ShotgunArray[i].gameObject.SetActive(false);
		}

	}

}

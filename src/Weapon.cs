/*
 * Extends WeaponSpecs with shop prices, upgrade tables and saved progress. Awake loads the slot
 * status, the five part levels and the four upgraded stats from PlayerPrefs. Each key is the
 * WeaponIndex digits followed by a suffix, so weapon 3's damage is stored under "3damage". Any
 * unsaved key keeps the scene or WeaponSpecs value. Each setter and level increase writes its key
 * and saves at once, keeping field and stored value equal. Two weapons with the same WeaponIndex
 * share all their keys.
 */
using System;
using UnityEngine;

/// <summary>
/// A weapon of the loadout, shop and upgrade screens. Its slot status, part upgrade levels and
/// upgraded stats are kept in PlayerPrefs under keys that start with WeaponIndex.
/// </summary>
public class Weapon : WeaponSpecs {

	public enum WeaponPrimarySecondaryStatus {
		None,
		Primary,
		Secondary
	}

	/// <summary>
	/// Serializable so the per-level arrays can be edited and saved in the Inspector.
	/// </summary>
	[Serializable]
	public class Attributes {
		public float Damage;
		public float Accuracy;
		public float Zoom;
		public float ClipSize;
	}

	[Serializable]
	public class UpgradePriceClass {
		public int Cash;
		public int Gold;
	}

	public int WeaponIndex;
	public WeaponBehavior.WeaponTypeEnum WeaponType;
	public int Price_Cash;
	public int Price_Gold;
	public WeaponPrimarySecondaryStatus WeaponStatus;

	/// <summary>
	/// One entry per upgrade level of each part; a part is full at the length of its prices.
	/// </summary>
	public Attributes[] AmmoButtonAttribs;
	public UpgradePriceClass[] AmmoUpgradePrices;
	public Attributes[] BarrelButtonAttribs;
	public UpgradePriceClass[] BarrelUpgradePrices;
	public Attributes[] MuzzleButtonAttribs;
	public UpgradePriceClass[] MuzzleUpgradePrices;
	public Attributes[] StockButtonAttribs;
	public UpgradePriceClass[] StockUpgradePrices;
	public Attributes[] SightsButtonAttribs;
	public UpgradePriceClass[] SightsUpgradePrices;

	/// <summary>
	/// Counts of upgrades bought per part, loaded in Awake and kept equal to their saved keys.
	/// </summary>
	int ammoLevel;
	int barrelLevel;
	int muzzleLevel;
	int stockLevel;
	int sightsLevel;

	void Awake () {
		// The scene value of WeaponStatus is the default, so a weapon set Primary in the scene
		// stays Primary until SetStatus stores another status.
		WeaponStatus = (WeaponPrimarySecondaryStatus)PlayerPrefs.GetInt(WeaponIndex + "status", (int)WeaponStatus);
		ammoLevel = PlayerPrefs.GetInt(WeaponIndex + "Ammo", 0);
		barrelLevel = PlayerPrefs.GetInt(WeaponIndex + "Barrel", 0);
		muzzleLevel = PlayerPrefs.GetInt(WeaponIndex + "Muzzle", 0);
		stockLevel = PlayerPrefs.GetInt(WeaponIndex + "Stock", 0);
		sightsLevel = PlayerPrefs.GetInt(WeaponIndex + "Sights", 0);
		// Saved stats replace the defaults rather than adding to them, so a stored upgraded value
		// is exactly what later loads return.
		DefaultDamage = LoadFloat("damage", DefaultDamage);
		DefaultAccuracy = LoadFloat("accuracy", DefaultAccuracy);
		DefaultZoom = LoadFloat("zoom", DefaultZoom);
		DefaultClipSize = LoadFloat("clipsize", DefaultClipSize);
	}

	/// <summary>
	/// HasKey is checked because GetFloat alone returns 0 for an unsaved key, losing the scene
	/// value.
	/// </summary>
	float LoadFloat (string key, float value) {
		if (PlayerPrefs.HasKey(WeaponIndex + key)) {
			return PlayerPrefs.GetFloat(WeaponIndex + key);
		}
		return value;
	}

	float SaveFloat (string key, float value) {
		PlayerPrefs.SetFloat(WeaponIndex + key, value);
		PlayerPrefs.Save();
		return value;
	}

	/// <summary>
	/// Returns the value so the Increase methods can save and assign in one statement.
	/// </summary>
	int SaveInt (string key, int value) {
		PlayerPrefs.SetInt(WeaponIndex + key, value);
		PlayerPrefs.Save();
		return value;
	}

	public void SetStatus (WeaponPrimarySecondaryStatus status) {
		WeaponStatus = status;
		SaveInt("status", (int)status);
	}

	public int GetCurrentAmmoUpgradeLevel () {
		return ammoLevel;
	}

	public void IncreaseAmmoUpgradeLevel () {
		// The level rises by one with no cap. IsAmmoUpgradeFull reports when it has reached the
		// price count.
		ammoLevel = SaveInt("Ammo", ammoLevel + 1);
	}

	public bool IsAmmoUpgradeFull () {
		// With 3 prices, levels 0, 1 and 2 are not full and level 3 is. An empty price array
		// counts as full from the start.
		return ammoLevel >= AmmoUpgradePrices.Length;
	}

	public int GetCurrentBarrelUpgradeLevel () {
		return barrelLevel;
	}

	public void IncreaseBarrelUpgradeLevel () {
		barrelLevel = SaveInt("Barrel", barrelLevel + 1);
	}

	public bool IsBarrelUpgradeFull () {
		return barrelLevel >= BarrelUpgradePrices.Length;
	}

	public int GetCurrentMuzzleUpgradeLevel () {
		return muzzleLevel;
	}

	public void IncreaseMuzzleUpgradeLevel () {
		muzzleLevel = SaveInt("Muzzle", muzzleLevel + 1);
	}

	public bool IsMuzzleUpgradeFull () {
		return muzzleLevel >= MuzzleUpgradePrices.Length;
	}

	public int GetCurrentStockUpgradeLevel () {
		return stockLevel;
	}

	public void IncreaseStockUpgradeLevel () {
		stockLevel = SaveInt("Stock", stockLevel + 1);
	}

	public bool IsStockUpgradeFull () {
		return stockLevel >= StockUpgradePrices.Length;
	}

	public int GetCurrentSightsUpgradeLevel () {
		return sightsLevel;
	}

	public void IncreaseSightUpgradeLevel () {
		sightsLevel = SaveInt("Sights", sightsLevel + 1);
	}

	public bool IsSightUpgradeFull () {
		return sightsLevel >= SightsUpgradePrices.Length;
	}

	public bool IsFullyUpgraded () {
		// True only when each of the five parts has reached its price count. A weapon with no
		// upgrade prices at all is fully upgraded from the start.
		return IsAmmoUpgradeFull() && IsBarrelUpgradeFull() && IsMuzzleUpgradeFull() && IsStockUpgradeFull() && IsSightUpgradeFull();
	}

	public float GetWeaponDefaultDamageValue () {
		return DefaultDamage;
	}

	public void SetWeaponDefaultDamageValue (float value) {
		// The value is saved first and then assigned, so the field holds what Awake would load
		// next time.
		DefaultDamage = SaveFloat("damage", value);
	}

	public float GetWeaponDefaultAccuracyValue () {
		return DefaultAccuracy;
	}

	public void SetWeaponDefaultAccuracyValue (float value) {
		DefaultAccuracy = SaveFloat("accuracy", value);
	}

	public float GetWeaponDefaultZoomValue () {
		return DefaultZoom;
	}

	public void SetWeaponDefaultZoomValue (float value) {
		DefaultZoom = SaveFloat("zoom", value);
	}

	public float GetWeaponDefaultClipSizeValue () {
		return DefaultClipSize;
	}

	public void SetWeaponDefaultClipSizeValue (float value) {
		DefaultClipSize = SaveFloat("clipsize", value);
	}
}

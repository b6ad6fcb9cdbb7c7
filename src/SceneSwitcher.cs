/*
 * Switches menu screens by deactivating the screen passed in and activating the target, so callers
 * must pass the screen currently showing. The Get methods hand screens to callers such as the
 * store, which pass them back as the from argument. Cash and gold live in PlayerPrefs under
 * totalcash and totalgold. Spending writes the new total, saves it and redraws both counters.
 */
using UnityEngine;

/// <summary>
/// Shows one menu screen at a time and keeps the top bar (Back, Store, cash and gold) shared by
/// the screens.
/// </summary>
public class SceneSwitcher : MonoBehaviour {

	public DialogButton Backbutton;
	public DialogButton StoreButton;
	public TextMesh totalcash;
	public TextMesh totalgold;

	public GameObject WeaponSelectionMainScreen;
	public GameObject WeaponTypeSelectionScreen;
	public GameObject WeaponSelectionScreen;
	public GameObject WeaponUpgradeScreen;
	public GameObject RegionSelectionScreen;
	public GameObject InAppScreen;
	public GameObject MainMenuScreen;

	AudioSource ButtonSoundObject;

	void Awake () {
		// Awake sets the shared tutorial flag before any screen's Start or Update can read it.
		// GameObject.Find returns null when no object named buttonsoundobject exists, and then
		// this line throws.
		GameConstants.IS_TUTORIAL_ENABLED = GameConstants.isTutorialEnabled();
		ButtonSoundObject = GameObject.Find("buttonsoundobject").GetComponent<AudioSource>();
	}

	/// <summary>
	/// Deactivating first runs the old screen's OnDisable, so it drops its Back listener before the
	/// new screen's OnEnable adds one. If from is not the screen showing, both stay active.
	/// </summary>
	void Switch (GameObject from, GameObject to) {
		from.SetActive(false);
		to.SetActive(true);
	}

	public void LoadWeaponSelectionMainGUI (GameObject from) {
		Switch(from, WeaponSelectionMainScreen);
	}

	public GameObject GetWeaponSelectionMainGUI () {
		return WeaponSelectionMainScreen;
	}

	public void LoadWeaponTypeSelectionGUI (GameObject from) {
		Switch(from, WeaponTypeSelectionScreen);
	}

	public GameObject GetWeaponTypeSelectionGUI () {
		return WeaponTypeSelectionScreen;
	}

	public void LoadWeaponSelectionScene (GameObject from) {
		Switch(from, WeaponSelectionScreen);
	}

	public GameObject GetWeaponSelectionGUI () {
		return WeaponSelectionScreen;
	}

	public void LoadWeaponUpgradeGUI (GameObject from) {
		Switch(from, WeaponUpgradeScreen);
	}

	public GameObject GetWeaponUpgradeGUI () {
		return WeaponUpgradeScreen;
	}

	public void LoadRegionSelectionGUI (GameObject from) {
		Switch(from, RegionSelectionScreen);
	}

	public void LoadInAppGUI (GameObject from) {
		Switch(from, InAppScreen);
	}

	public GameObject GetInAppGUI () {
		return InAppScreen;
	}

	public void LoadMainMenuScene (GameObject from) {
		Switch(from, MainMenuScreen);
	}

	public void PlayButtonClickSound () {
		ButtonSoundObject.Play();
	}

	/// <summary>
	/// Both values are read fresh from PlayerPrefs, so the counters show whatever is stored,
	/// whichever code stored it.
	/// </summary>
	public void RefreshCurrency () {
		totalcash.text = GetTotalCash() + "";
		totalgold.text = GetTotalGold() + "";
	}

	/// <summary>
	/// A total that was never saved reads as 0.
	/// </summary>
	public int GetTotalCash () {
		return PlayerPrefs.GetInt("totalcash", 0);
	}

	public int GetTotalGold () {
		return PlayerPrefs.GetInt("totalgold", 0);
	}

	/// <summary>
	/// The amount is subtracted as given, so the caller must check affordability: 200 less 300
	/// stores -100. PlayerPrefs.Save writes the new total to disk at once.
	/// </summary>
	public void ConsumeTotalCash (int amount) {
		PlayerPrefs.SetInt("totalcash", GetTotalCash() - amount);
		PlayerPrefs.Save();
		RefreshCurrency();
	}

	public void ConsumeTotalGold (int amount) {
		PlayerPrefs.SetInt("totalgold", GetTotalGold() - amount);
		PlayerPrefs.Save();
		RefreshCurrency();
	}
}

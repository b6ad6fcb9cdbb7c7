using UnityEngine;

/// <summary>
/// The store screen. It makes no purchase; Back or Escape returns to the screen it was opened
/// from.
/// </summary>
public class InAppSceneScript : MonoBehaviour {

	public enum SceneEnum {
		WeaponSelectionMain,
		WeaponSelectionTypeSelection,
		WeaponSelection,
		WeaponUpgrade
	}

	public SceneSwitcher sceneSwitcher;
	public SceneEnum selectedScene;
	bool backShown;

	/// <summary>
	/// Back shows while the store does, even where the screen it came from hid it (the tutorial).
	/// </summary>
	void OnEnable () {
		backShown = sceneSwitcher.Backbutton.gameObject.activeSelf;
		sceneSwitcher.Backbutton.SetActive(true);
		sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
	}

	void OnDisable () {
		sceneSwitcher.Backbutton.SetActive(backShown);
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
	}

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			BackButton_ClickListener(null);
		}
	}

	public void BackButton_ClickListener (GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		switch (selectedScene) {
		case SceneEnum.WeaponSelectionMain:
			sceneSwitcher.LoadWeaponSelectionMainGUI(sceneSwitcher.GetInAppGUI());
			break;
		case SceneEnum.WeaponSelectionTypeSelection:
			sceneSwitcher.LoadWeaponTypeSelectionGUI(sceneSwitcher.GetInAppGUI());
			break;
		case SceneEnum.WeaponSelection:
			sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetInAppGUI());
			break;
		case SceneEnum.WeaponUpgrade:
			sceneSwitcher.LoadWeaponUpgradeGUI(sceneSwitcher.GetInAppGUI());
			break;
		}
	}
}

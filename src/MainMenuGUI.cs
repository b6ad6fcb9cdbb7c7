using UnityEngine;

/// <summary>
/// The main menu screen: Play leads to the loadout, Back or Escape asks to exit. The store has no
/// way back here, so its button hides while this screen shows.
/// </summary>
public class MainMenuGUI : MonoBehaviour {

	public SceneSwitcher sceneSwitcher;
	public DialogButton PlayButton;
	public GameObject ExitDialog;

	void OnEnable () {
		sceneSwitcher.StoreButton.SetActive(false);
		sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
	}

	void OnDisable () {
		sceneSwitcher.StoreButton.SetActive(true);
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
	}

	void Start () {
		PlayButton.TouchDown_Click_Event += PlayButton_ClickListener;
	}

	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)) {
			BackButton_ClickListener(null);
		}
	}

	public void PlayButton_ClickListener (GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		sceneSwitcher.LoadWeaponSelectionMainGUI(gameObject);
	}

	public void BackButton_ClickListener (GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		ExitDialog.SetActive(true);
	}
}

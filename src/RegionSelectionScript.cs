/*
 * Runs the mission-picking screen. Pressing mission button i stores i + 1 as the level number,
 * selects the kill-zone mission type and loads the GamePlay level. Back or Escape returns to the
 * weapon-selection main screen. The Back listener is added on enable and removed on disable, so
 * only this screen, while showing, reacts to the shared Back button.
 */
using UnityEngine;

/// <summary>
/// The mission screen: button i starts kill-zone mission i + 1. The tables hold one entry per
/// mission, indexed LEVEL_NO - 1.
/// </summary>
public class RegionSelectionScript : MonoBehaviour {

	/// <summary>
	/// Each table has twenty entries. For example, mission 3 is read at index 2 and gets a limit of
	/// 3 min 30 s.
	/// </summary>
	public static int[] GameTimeMinutes = { 3, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5 };
	public static int[] GameTimeSeconds = { 0, 0, 30, 30, 30, 30, 30, 0, 0, 0, 30, 30, 30, 30, 0, 0, 0, 0, 0, 0 };
	public static string[] missionObjectives = {
		"Kill 1 armed man", "Kill 2 armed men", "Kill 2 armed men", "Kill 3 armed men", "Kill 3 armed men",
		"Kill 3 armed men", "Kill 4 armed men", "Kill 4 armed men", "Kill 4 armed men", "Kill 5 armed men",
		"Kill 5 armed men", "Kill 5 armed men", "Kill 6 armed men", "Kill 6 armed men", "Kill 6 armed men",
		"Kill 7 armed men", "Kill 7 armed men", "Kill 8 armed men", "Kill 8 armed men", "Kill 9 armed men"
	};
	/// <summary>
	/// Mission n pays 500 + 100 × (n - 1) on success and 100 + 20 × (n - 1) on failure, so mission
	/// 4 gives 800 or 160.
	/// </summary>
	public static int[] missionSuccessPrice = { 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2100, 2200, 2300, 2400 };
	public static int[] missionFailurePrice = { 100, 120, 140, 160, 180, 200, 220, 240, 260, 280, 300, 320, 340, 360, 380, 400, 420, 440, 460, 480 };
	public static float Support_missionSuccessPrice = 1000f;
	public static float Support_missionFailurePrice = 200f;

	public SceneSwitcher sceneSwitcher;
	public DialogButton[] MissionButtons;

	void OnEnable () {
		sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
	}

	void OnDisable () {
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
	}

	void Start () {
		for (int i = 0; i < MissionButtons.Length; i++) {
			MissionButtons[i].TouchDown_Click_Event += MissionButton_ClickListener;
		}
	}

	void Update () {
		// While the tutorial flag is set, Escape is ignored here.
		if (Input.GetKeyUp(KeyCode.Escape) && !GameConstants.IS_TUTORIAL_ENABLED) {
			BackButton_ClickListener(null);
		}
	}

	public void MissionButton_ClickListener (GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		// The loop checks every button even after a match. A sender matching no button leaves
		// LEVEL_NO unchanged, and the GamePlay level still loads with it.
		for (int i = 0; i < MissionButtons.Length; i++) {
			if (MissionButtons[i].gameObject == sender) {
				GameConstants.LEVEL_NO = i + 1;
			}
		}
		GameConstants.SELECTED_MISSION_TYPE = GameConstants.MISSION_TYPE.KILL_ZONE;
		Application.LoadLevel("GamePlay");
	}

	public void BackButton_ClickListener (GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		sceneSwitcher.LoadWeaponSelectionMainGUI(gameObject);
	}
}

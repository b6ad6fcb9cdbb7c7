using UnityEngine;

/// <summary>
/// Mission-wide player handlers, beside PlayerGUI on the "Player" object.
/// </summary>
public class GamePlay : MonoBehaviour {

	public GameObject[] TutorialButtons;

	/// <summary>
	/// An enemy escaped, so the mission is lost.
	/// </summary>
	public void PlayerEscapeCallback () {
		GameConstants.isGameOver = true;
		GetComponent<PlayerGUI>().MissionFailed();
	}
}

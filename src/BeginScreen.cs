using UnityEngine;

/// <summary>
/// The screen shown before a mission; its button starts the levels and hides it.
/// </summary>
public class BeginScreen : MonoBehaviour {

	public DialogButton BeginButton;

	void Start () {
		BeginButton.TouchDown_Click_Event += BeginButtonClickEvent;
	}

	void BeginButtonClickEvent (GameObject sender) {
		GameConstants.isGameStarted = true;
		GameObject.Find("Game").GetComponent<GameLevelManager>().StartGameLevels();
		gameObject.SetActive(false);
	}
}

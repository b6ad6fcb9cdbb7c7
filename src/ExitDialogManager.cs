/*
 * Sends the dialog's yes button to quitting the application and its no button to hiding the
 * dialog, with handlers attached only while enabled.
 */
using UnityEngine;

public class ExitDialogManager : MonoBehaviour {

	public DialogButton btn_exitYes;
	public DialogButton btn_exitNo;
	void OnEnable(){
		btn_exitYes.TouchDown_Click_Event += ExitGame;
		btn_exitNo.TouchDown_Click_Event += BackToGame;
	}
	void OnDisable(){
		btn_exitYes.TouchDown_Click_Event -= ExitGame;
		btn_exitNo.TouchDown_Click_Event -= BackToGame;
	}

	void ExitGame(GameObject sender){
		Application.Quit();
	}

	void BackToGame(GameObject sender){
		// Hiding the dialog also runs OnDisable, which detaches both button handlers.
		gameObject.SetActive(false);
	}
}

/*
 * Shows a dialog with one of four stat-type labels, a text value, and Continue and Upgrade Now
 * buttons. Awake hides all labels and raises the text's sorting order. Start records both buttons'
 * layout positions and then deactivates the dialog, and Show reactivates it, picks the label and
 * lays out the buttons.
 */
using UnityEngine;

public class WeaponUpgradeRequiredDialog : MonoBehaviour {
	public enum BriefTypeEnum {
		Damage,
		Accuracy,
		Clipsize,
		Zoom
	}
	
	public DialogButton DismissButton;
	public DialogButton ContinueButton;
	public DialogButton UpgradeNowButton;
	
	public TextMesh text;
	public Transform[] BriefTextSpriteArray;

	Vector3 ContinueButtonPosition;
	Vector3 UpgradeButtonPosition;

	void Awake() {
		for (int i = 0; i < BriefTextSpriteArray.Length; i++) {
			BriefTextSpriteArray[i].gameObject.SetActive(false);
		}

		text.renderer.sortingOrder = 5;
	}

	void Start () {
		ContinueButtonPosition = ContinueButton.transform.localPosition;
		UpgradeButtonPosition = UpgradeNowButton.transform.localPosition;
		transform.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Clears every label first, so only the one chosen below stays visible. Without Continue,
	/// Upgrade Now takes Continue's recorded position.
	/// </summary>
	public void Show (BriefTypeEnum e, string value, bool isContinueButtonEnabled) {
		transform.gameObject.SetActive(true);
		for (int i = 0; i < BriefTextSpriteArray.Length; i++) {
			BriefTextSpriteArray[i].gameObject.SetActive(false);
		}
		text.text = value;
		ContinueButton.gameObject.SetActive(true);

		if (isContinueButtonEnabled) {
			ContinueButton.transform.localPosition = ContinueButtonPosition;
			UpgradeNowButton.transform.localPosition = UpgradeButtonPosition;
		} else {
			ContinueButton.SetActive(false);
			UpgradeNowButton.transform.localPosition = ContinueButtonPosition;
		}

		// Enum order maps to array indices 0 to 3, so BriefTextSpriteArray needs at least four
		// entries.
		switch(e) {
			case BriefTypeEnum.Damage:
				BriefTextSpriteArray[0].gameObject.SetActive(true);
				break;
			case BriefTypeEnum.Accuracy:
				BriefTextSpriteArray[1].gameObject.SetActive(true);
				break;
			case BriefTypeEnum.Clipsize:
				BriefTextSpriteArray[2].gameObject.SetActive(true);
				break;
			case BriefTypeEnum.Zoom:
				BriefTextSpriteArray[3].gameObject.SetActive(true);
				break;
			default:
				break;
		}
	}
}

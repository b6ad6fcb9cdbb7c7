/*
 * Reports a press on the object to every subscriber of TouchDown_Click_Event, passing its own
 * GameObject. It keeps the starting scale so Reset can restore it, and swaps the SpriteRenderer
 * sprite between the normal and selected images.
 */
using System;
using UnityEngine;

/// <summary>
/// A tappable sprite button: raises TouchDown_Click_Event with its own object when pressed.
/// </summary>
public class DialogButton : MonoBehaviour {

	public event Action<GameObject> TouchDown_Click_Event;

	public float px, py, pz;
	public Sprite NormalSprite;
	public Sprite SelectedSprite;

	/// <summary>
	/// The scale is captured in Awake, before other code can resize the button, and Reset puts
	/// exactly this scale back.
	/// </summary>
	void Awake () {
		px = transform.localScale.x;
		py = transform.localScale.y;
		pz = transform.localScale.z;
	}

	/// <summary>
	/// With no subscriber, the press does nothing.
	/// </summary>
	void OnMouseDown () {
		if (TouchDown_Click_Event != null) {
			TouchDown_Click_Event(gameObject);
		}
	}

	public void SetActive (bool isActive) {
		gameObject.SetActive(isActive);
	}

	public void Reset () {
		transform.localScale = new Vector3(px, py, pz);
	}

	public void Selected () {
		GetComponent<SpriteRenderer>().sprite = SelectedSprite;
	}

	public void Normal () {
		GetComponent<SpriteRenderer>().sprite = NormalSprite;
	}
}

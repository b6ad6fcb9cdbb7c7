/*
 * Animated rate-us prompt. Start finds its three buttons and background by child name, then
 * collapses the two rating buttons to zero height and the background to zero width. SetActive
 * first clears any running iTween components on those parts. When hiding, it snaps them back to
 * the collapsed scales; when showing, it tweens them open, background first and the two rating
 * buttons after staggered delays. PlayerGUI opens and closes the prompt through SetActive.
 */
using UnityEngine;

public class RateUsDialog : MonoBehaviour {
	
	public DialogButton RateUsButton;
	public DialogButton RateLaterButton;
	public DialogButton CancelBUtton;
	public GameObject Background;
	
	void Start () {
		
		RateUsButton = transform.FindChild("RateNowButton").GetComponent<DialogButton>();
		RateLaterButton = transform.FindChild("RateLaterButton").GetComponent<DialogButton>();
		CancelBUtton = transform.FindChild("CancelButton").GetComponent<DialogButton>();
		Background = transform.FindChild("Bg").gameObject;
		
		RateUsButton.transform.localScale = new Vector3(RateUsButton.px, 0, RateUsButton.pz);
		RateLaterButton.transform.localScale = new Vector3(RateLaterButton.px, 0, RateLaterButton.pz);
		// The cancel button is set to px, py, pz here and in SetActive, so unlike the other two it
		// is never collapsed or tweened and shows at once.
		CancelBUtton.transform.localScale = new Vector3(CancelBUtton.px, CancelBUtton.py, CancelBUtton.pz);
		Background.transform.localScale = new Vector3(0, 1, 1);
		
	}
	
	/// <summary>
	/// Each reference passes Unity's object test first, so an unassigned or destroyed button is
	/// skipped.
	/// </summary>
	public void Disable(){
		if(RateUsButton)RateUsButton.SetActive(false);
		if(RateLaterButton)RateLaterButton.SetActive(false);
		if(CancelBUtton)CancelBUtton.SetActive(false);
	}
	
	public void Enable(){
		if(RateUsButton)RateUsButton.SetActive(true);
		if(RateLaterButton)RateLaterButton.SetActive(true);
		if(CancelBUtton)CancelBUtton.SetActive(true);
	}
	
	public void SetActive(bool isActive){
		// The dialog is activated before tweening, because iTween runs as components on these
		// children and components do not update in an inactive hierarchy.
		this.transform.gameObject.SetActive(isActive);
		RemoveComponents(RateUsButton.gameObject);
		RemoveComponents(RateLaterButton.gameObject);
		RemoveComponents(CancelBUtton.gameObject);
		RemoveComponents(Background.gameObject);
		
		if(!isActive){
			RateUsButton.transform.localScale = new Vector3(RateUsButton.px, 0, RateUsButton.pz);
			RateLaterButton.transform.localScale = new Vector3(RateLaterButton.px, 0, RateLaterButton.pz);
			CancelBUtton.transform.localScale = new Vector3(CancelBUtton.px, CancelBUtton.py, CancelBUtton.pz);
			Background.transform.localScale = new Vector3(0, 1, 1);
		}else{
			// The background widens over 1.5 s. The rating buttons grow in height toward their py
			// values starting 0.8 s and 1.2 s later, so they appear one after another.
			iTween.ScaleTo(Background.gameObject, iTween.Hash("x", Utils.getMultiObjectValueX(1.00f),"time", 1.5f,"easetype", iTween.EaseType.easeOutElastic));// linear, bounceout, easeinelastic , easeoutelastic , easeoutexpo
			iTween.ScaleTo(RateUsButton.gameObject, iTween.Hash("name","n1","y", RateUsButton.py,"delay", 0.8f,"time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));//  easeoutelastic , easeoutexpo
			iTween.ScaleTo(RateLaterButton.gameObject, iTween.Hash("name","n2","y", RateLaterButton.py,"delay", 1.2f,"time", 1.5f, "easetype", iTween.EaseType.easeOutElastic));// linear, bounceout, easeinelastic , easeoutelastic , easeoutexpo
		}
	}
	
	/// <summary>
	/// Destroy is deferred to the end of the frame, so GetComponents keeps returning the same
	/// number of tweens inside the loop and every iTween present on entry is removed. The if skips
	/// entries Unity already reports as destroyed.
	/// </summary>
	public void RemoveComponents(GameObject sender)
	{
		// Remove all tweens if any
		for (int i = 0; i < sender.GetComponents<iTween>().Length; i++)
		{
			if (sender.GetComponents<iTween>()[i])
			{
				Destroy(sender.GetComponents<iTween>()[i]);
			}
		}
	}
	
}

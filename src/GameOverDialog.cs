/*
 * Shows the end-of-mission result screen. It picks the success or failure background, plays a
 * sound loaded in Awake, and arranges the Next and Restart buttons. A failure caused by time
 * running out plays a scale animation on a time-up label. Any other failure activates the dialog
 * and freezes scaled time.
 */
using UnityEngine;

public class GameOverDialog : BaseDialog 
{
    public DialogButton HomeButton;
    public DialogButton RestartButton;
    public DialogButton NextButton;

    public TextMesh objectiveCashText;
    public TextMesh headshotCashText;
    public TextMesh otherBonusCashText;
    public TextMesh objectiveTotalMissionCashText;
    public GameObject timeupObject;
	public GameObject SuccessBg;
	public GameObject FailedBg;
    private bool isEnabled;

	AudioClip sound_clip_success;
	AudioClip sound_clip_failed;
	
    void OnEnable()
    {
        base.OnEnable();
        AnimateButtons();
        isEnabled = true;
     }

    void OnDisable()
    {
        base.OnDisable();
        isEnabled = false;
    }

	void Awake()
	{
		
		// Loaded by path from a Resources folder. Each show method assigns one of these clips to
		// the AudioSource before playing it.
		sound_clip_success = (AudioClip)Resources.Load("Sounds/Complete",typeof(AudioClip));
		sound_clip_failed = (AudioClip)Resources.Load("Sounds/Fail",typeof(AudioClip));
		
	}

    /// <summary>
    /// Each button is null-checked, so dialogs missing any of them still work.
    /// </summary>
    public void Disable()
    {
        if (HomeButton)
        {
            HomeButton.SetActive(false);
        }

        if (RestartButton)
        {
            RestartButton.SetActive(false);
        }

        if (NextButton)
        {
            NextButton.SetActive(false);
        }
    }

    public void Enable()
    {
        if (HomeButton)
        {
            HomeButton.SetActive(true);
        }

        if (RestartButton)
        {
            RestartButton.SetActive(true);
        }

        if (NextButton)
        {
            NextButton.SetActive(true);
        }
    }

    public void SetActive(bool isActive)
    {
        transform.gameObject.SetActive(isActive);
    }

	public void ShowLevelSuccess()
	{
		FailedBg.SetActive(false);
		SuccessBg.SetActive(true);
		transform.gameObject.SetActive(true);
		audio.clip = sound_clip_success;
		audio.Play();

		NextButton.gameObject.SetActive(true);
		RestartButton.Reset();
		FailedBg.SetActive(false);
		SuccessBg.SetActive(true);

		Debug.Log ("levelNumber" + GameConstants.LEVEL_NO);
		
		// After the last kill-zone mission there is no next level, so Next is hidden and Restart
		// takes its place.
		if(GameConstants.LEVEL_NO > GameConstants.TOTAL_KILLZONE_MISSIONS)
		{
			Debug.Log("<color=red>ooopppp</color>");

			NextButton.gameObject.SetActive(false);
			RestartButton.transform.position= NextButton.transform.position;
			RestartButton.gameObject.SetActive(true);
			
			
		}
	}

	public void ShowLevelFailed(int state)
	{


		FailedBg.SetActive(true);
		SuccessBg.SetActive(false);

        // State 1 is the time-up case: the label punches in, then shrinks to zero after a 2 s
        // delay. The dialog itself is not activated on this path.
        if (state == 1)
        {
            //Scale Time up text
            timeupObject.SetActive(true);
            Vector3 localScaleValue = timeupObject.transform.localScale;
            timeupObject.transform.eulerAngles = Vector3.zero;
            iTween.PunchScale(timeupObject, iTween.Hash("x", localScaleValue.x, "y", localScaleValue.y, "z", 1, "time", 1.0f));
            iTween.ScaleTo(timeupObject, iTween.Hash("x", 0, "y", 0, "z", 1, "time", 0.6f, "delay", 2, "easetype", iTween.EaseType.easeInBack));
          
        }

        else
        {

            SetActive(true);
			// Setting timeScale to zero stops scaled-time updates and physics until some other
			// code restores it.
			Time.timeScale = 0;
        }
		audio.clip = sound_clip_failed;
		audio.Play();
        NextButton.gameObject.SetActive(false);
        // On any failure Restart moves into Next's position, because Next is hidden.
        RestartButton.transform.position = NextButton.transform.position;
        RestartButton.gameObject.SetActive(true);
	}

	public void timeoncomplete()
	{
		transform.gameObject.SetActive (true);
	}

    private void AnimateButtons()
    {
    }


}

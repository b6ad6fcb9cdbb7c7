/*
 * Drives the in-mission HUD and its dialogs. On Start it copies the mission's objective text and
 * cash rewards from RegionSelectionScript into GameConstants, wires the pause, game-over and
 * rate-us dialog buttons to the handlers below, and loads saved cash and gold from PlayerPrefs.
 * DecreaseHealth, SetControlsActive and the two tutorial methods are public entry points that
 * change the HUD during play, with the tutorial ones keyed on GameConstants.TUTORIAL_TAG. At the
 * end, MissionComplete or MissionFailed fills the game-over dialog, updates saved counters and may
 * show the rate-us prompt and an interstitial ad. Pausing sets Time.timeScale to 0, and every
 * handler that resumes or leaves the scene sets it back to 1 first.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class PlayerGUI : MonoBehaviour {

	public TextMesh ObjectiveMessageText;
	public TextMesh GamePlayTimeText;
	public PauseDialog pauseDialog;
	public GameOverDialog gameoverDialog;
	public RateUsDialog rateUsDialog;
	public DialogButton pauseButton;
	public Transform HealthBar;
	TextMesh text_gametime;
	public TextMesh text_headshot;
	/// <summary>
	/// Cash earned in the current mission. CalculateScoreOnGameComplete and MissionFailed recompute
	/// it, and Start zeroes it along with the headshot and other-bonus counters.
	/// </summary>
	public int currentCashValue = 0;
	public int otherBonusCashValue = 0;
	public int headshotCashValue = 0;
	public int currentGoldValue = 0;
	public GameObject Controllers;
	public BeginScreen beginScreen;
	public Transform MoveRightButton;
	public Transform MoveLeftButton;

	FPSPlayer player;
	public GameObject FireButton;
	public GameObject ZoomButton;
	public GameObject WeaponSwitchButton;
	public GameObject StandSitButton;

	/// <summary>
	/// Cached in Start. MissionComplete and NextButtonClickEvent read this copy, while the tutorial
	/// step handlers read GameConstants.IS_TUTORIAL_ENABLED and TUTORIAL_TAG directly.
	/// </summary>
	bool isTutorialEnabled = false;

	GameObject prefab_unscaledTimer;

	[HideInInspector]
	public AudioSource buttonSoundObject;

	public int successCounter;
	
	[DllImport("__Internal")] private static extern void sendMail(string subject);

	void Awake(){

		// Done in Awake, so Controllers is already set when SetControlsActive walks its children.
		Controllers = GameObject.FindGameObjectWithTag ("Controllers").gameObject;
		//the sound onject is copied to every scene hence do not use get component as Unity will not know which to access
		buttonSoundObject = GameObject.Find("buttonsoundobject").GetComponent<AudioSource>();
	}

	void Start () {

		HealthBar = GameObject.FindGameObjectWithTag ("UserHealthBar").transform;
		GameConstants.Reset();

		//tuorial check
		isTutorialEnabled = GameConstants.isTutorialEnabled();

		//prefab of unscaled timer
		prefab_unscaledTimer = GameObject.FindGameObjectWithTag ("UnscaledTimer");
		if (GameConstants.SELECTED_MISSION_TYPE == GameConstants.MISSION_TYPE.KILL_ZONE){
			// LEVEL_NO is used one-based: level 1 reads index 0 of each per-level table, and a
			// LEVEL_NO of 0 or one past the table's end throws here.
			GameConstants.currentObjectiveText = RegionSelectionScript.missionObjectives[GameConstants.LEVEL_NO - 1];
			GameConstants.currentObjectiveSuccessCash = RegionSelectionScript.missionSuccessPrice[GameConstants.LEVEL_NO - 1];
			GameConstants.currentObjectiveFailureCash = RegionSelectionScript.missionFailurePrice[GameConstants.LEVEL_NO - 1];
		}else if (GameConstants.SELECTED_MISSION_TYPE == GameConstants.MISSION_TYPE.SUPPORT_ZONE){
			// Support missions take one fixed price pair and leave currentObjectiveText unchanged,
			// so the text set below is whatever GameConstants already holds.
			GameConstants.currentObjectiveSuccessCash = (int)RegionSelectionScript.Support_missionSuccessPrice;
			GameConstants.currentObjectiveFailureCash = (int)RegionSelectionScript.Support_missionFailurePrice;
		}
		SetCurrentObjectiveText(GameConstants.currentObjectiveText);

		text_headshot         = GameObject.Find("HeadshotText").GetComponent<TextMesh>();
		// The headshot label is found by name and hidden until something activates it.
		text_headshot.gameObject.SetActive(false);
		
		// The rate-us dialog is created from a Resources prefab each time this scene starts, and
		// its three buttons are subscribed right away.
		rateUsDialog = ((GameObject)Instantiate(Resources.Load("Prefabs/RateUsDialogPrefab", typeof(GameObject)))).GetComponent<RateUsDialog>();
		rateUsDialog.RateUsButton.TouchDown_Click_Event += RateUsButtonClickEvent;
		rateUsDialog.RateLaterButton.TouchDown_Click_Event += RateLaterButtonClickEvent;
		rateUsDialog.CancelBUtton.TouchDown_Click_Event += CancelButtonClickEvent;
		
		pauseButton.TouchDown_Click_Event += PauseButtonClickEvent;
		StandSitButton.GetComponent<DialogButton>().TouchDown_Click_Event += StandSitButtonClickEvent;
		pauseDialog.ResumeButton.TouchDown_Click_Event += ResumeButtonClickEvent;
		pauseDialog.HomeButton.TouchDown_Click_Event += HomeButtonClickEvent;
		pauseDialog.RestartButton.TouchDown_Click_Event += RestartButtonClickEvent;
		
		// Home and Restart use the same handler in both the pause dialog and the game-over dialog.
		gameoverDialog.NextButton.TouchDown_Click_Event += NextButtonClickEvent;
		gameoverDialog.HomeButton.TouchDown_Click_Event += HomeButtonClickEvent;
		gameoverDialog.RestartButton.TouchDown_Click_Event += RestartButtonClickEvent;

		// Saved totals are loaded into GameConstants so the end-of-mission methods can add to them
		// and write them back under the same keys.
		GameConstants.TOTAL_CASH = PlayerPrefs.GetInt("totalcash",0);
		GameConstants.TOTAL_GOLD = PlayerPrefs.GetInt("totalgold",0);
		player = GameObject.FindWithTag ("Player").GetComponent<FPSPlayer>();
		currentCashValue = 0;
		otherBonusCashValue = 0;
		headshotCashValue = 0;

		gameoverDialog.SetActive (false);
		pauseDialog.SetActive(false);

		// Disable Begin screen if tutorial is enabled
		if(isTutorialEnabled && GameConstants.TUTORIAL_TAG == 7){
			beginScreen.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Shrinks the health bar's first child along x by LifebarOffset, clamped to 0..1 so the bar
	/// never inverts or overfills. For example, a width of 0.3 with an offset of 0.5 becomes 0, and
	/// a negative offset grows it back toward 1.
	/// </summary>
	public void DecreaseHealth(float LifebarOffset){
		HealthBar.transform.GetChild(0).transform.localScale = new Vector3( Mathf.Clamp01( HealthBar.transform.GetChild(0).transform.localScale.x - LifebarOffset ), HealthBar.transform.GetChild(0).transform.localScale.y, HealthBar.transform.GetChild(0).transform.localScale.z);
	}

	/// <summary>
	/// Toggles each direct child of Controllers and leaves Controllers itself active. Pause hides
	/// the on-screen controls this way, and resume shows them again.
	/// </summary>
	public void SetControlsActive(bool isActive){

		for(int i = 0; i<Controllers.transform.childCount; i++){
			Controllers.transform.GetChild(i).gameObject.SetActive(isActive);
		}
		
	}

	/// <summary>
	/// Acts only at tutorial step 8, swapping the first hint for the second and revealing the
	/// stand/sit button. It does not change TUTORIAL_TAG.
	/// </summary>
	public void TouchDragTutorialComplete()
	{
		if (GameConstants.TUTORIAL_TAG == 8)
		{
			GetComponent<GamePlay>().TutorialButtons[0].SetActive(false);
			GetComponent<GamePlay>().TutorialButtons[1].SetActive(true);
			StandSitButton.SetActive(true);
		}
	}

	/// <summary>
	/// Steps the HUD through the button part of the tutorial, keyed on TUTORIAL_TAG. Each branch
	/// hides the hint for the finished step and/or shows the next control and hint, by index into
	/// GamePlay.TutorialButtons. Only steps 9 and 14 advance the tag themselves (to 10 and 15);
	/// steps 11, 12, 13 and 16 only change what is visible.
	/// </summary>
	public void ButtonClickEventsForTutorial()
	{
		Debug.Log("ButtonClickEvent: " + GameConstants.TUTORIAL_TAG);
		Debug.Log("is Tutorial Enabled: " + GameConstants.IS_TUTORIAL_ENABLED);
		if(GameConstants.IS_TUTORIAL_ENABLED)
		{
			if (GameConstants.TUTORIAL_TAG == 9)
			{
				GameConstants.TUTORIAL_TAG = 10 ;
				// The stand/sit collider is disabled here and re-enabled at step 13, together with
				// the zoom button's collider.
				StandSitButton.GetComponent<BoxCollider>().enabled = false;
				GetComponent<GamePlay>().TutorialButtons[1].SetActive(false);
				ZoomButton.SetActive(true);
				GetComponent<GamePlay>().TutorialButtons[2].SetActive(true);

			} else if (GameConstants.TUTORIAL_TAG == 11)
			{
				ZoomButton.GetComponent<BoxCollider>().enabled = false;
				GetComponent<GamePlay>().TutorialButtons[2].SetActive(false);

			} else if (GameConstants.TUTORIAL_TAG == 12)
			{
				FireButton.gameObject.SetActive (true);
				GetComponent<GamePlay>().TutorialButtons[3].SetActive(true);

			} else if (GameConstants.TUTORIAL_TAG == 13)
			{
				StandSitButton.GetComponent<BoxCollider>().enabled = true;
				ZoomButton.GetComponent<BoxCollider>().enabled = true;
				GetComponent<GamePlay>().TutorialButtons[3].SetActive(false);
				GetComponent<GamePlay>().TutorialButtons[4].SetActive(true);

			} else if (GameConstants.TUTORIAL_TAG == 14)
			{
				GameConstants.TUTORIAL_TAG = 15 ;
				GetComponent<GamePlay>().TutorialButtons[4].SetActive(false);
				GetComponent<GamePlay>().TutorialButtons[5].SetActive(true);

			} else if (GameConstants.TUTORIAL_TAG == 16)
			{
				GetComponent<GamePlay>().TutorialButtons[5].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Gets a static instance from an Android Java class and asks it to compose an email. The
	/// arguments are the subject from AGameUtils, the app identifier, then AGameUtils' version
	/// string and recipient, in that order.
	/// </summary>
	public void SendFeedbackMail()
	{
		
		AndroidJavaClass javaClass=new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
		AndroidJavaObject javaObject=javaClass.CallStatic<AndroidJavaObject>("instance");
		javaObject.Call("sendEmail",new object[4]{AGameUtils. EMAIL_SUBJECT,"com.ralmedex.sniper.mission.impossible",AGameUtils.EMAIL_VERSION,AGameUtils.EMAIL_ID});
		
		
	}


	void Update () {

		if( Input.GetKeyUp (KeyCode.Escape) && !GameConstants.isGameOver && !GameConstants.isTutorialEnabled() && GameConstants.isGameStarted )
		{
		}
	}
	
	/// <summary>
	/// Adds objective success cash, headshot cash and other bonus cash into the saved total. For
	/// example, 500 + 100 + 50 makes currentCashValue 650 and raises TOTAL_CASH by 650. One gold is
	/// added only once GameConstants.successCounter exceeds 4, after which that counter restarts at
	/// 0, and both totals are saved immediately.
	/// </summary>
	public void CalculateScoreOnGameComplete(){

		currentCashValue = GameConstants.currentObjectiveSuccessCash+headshotCashValue+otherBonusCashValue;
		GameConstants.TOTAL_CASH = GameConstants.TOTAL_CASH + currentCashValue ;
		if(GameConstants.successCounter > 4){
			GameConstants.TOTAL_GOLD = GameConstants.TOTAL_GOLD +1;
			GameConstants.successCounter = 0;
		}
		PlayerPrefs.SetInt ("totalcash", GameConstants.TOTAL_CASH);
		PlayerPrefs.SetInt ("totalgold", GameConstants.TOTAL_GOLD);
		PlayerPrefs.Save();
	}

	/*------------------------------------------------------------------------------*/
	public void MissionComplete(){
		// Shows the success screen. The figures shown use the same sum as
		// CalculateScoreOnGameComplete, but this method itself changes no cash or gold totals.
		GameConstants.isGameOver = true;

		// Support missions hide Restart on success.
		if (GameConstants.SELECTED_MISSION_TYPE == GameConstants.MISSION_TYPE.SUPPORT_ZONE){
			gameoverDialog.RestartButton.gameObject.SetActive(false);
		}
		
		gameoverDialog.ShowLevelSuccess();
		gameoverDialog.objectiveCashText.text = GameConstants.currentObjectiveSuccessCash +"";
		gameoverDialog.otherBonusCashText.text = otherBonusCashValue +"";
		gameoverDialog.headshotCashText.text = headshotCashValue +"";
		gameoverDialog.objectiveTotalMissionCashText.text = (GameConstants.currentObjectiveSuccessCash + otherBonusCashValue + headshotCashValue) +"";
		
		// Tweens the total label to a scale of 0.229 in x and y over one second. MissionFailed
		// uses the same target with a different ease and half the time.
		iTween.ScaleTo(gameoverDialog.objectiveTotalMissionCashText.gameObject, iTween.Hash("x", 0.229f,"y", 0.229f,"easetype", iTween.EaseType.easeInBounce,"time", 1f));

		if (isTutorialEnabled)
		{
			Debug.Log("tot: "+GameConstants.TUTORIAL_TAG);
			// At the last tutorial step, Restart and Home are hidden and the first three tutorial
			// hints are cleared from the HUD.
			if (GameConstants.TUTORIAL_TAG == 16)
			{
				gameoverDialog.RestartButton.gameObject.SetActive(false);
				gameoverDialog.HomeButton.gameObject.SetActive(false);
				GetComponent<GamePlay>().TutorialButtons[0].SetActive(false);
				GetComponent<GamePlay>().TutorialButtons[1].SetActive(false);
				GetComponent<GamePlay>().TutorialButtons[2].SetActive(false);
			}
		}

		// Rateus popup
		{
			// If not rated
			if(PlayerPrefs.GetInt("rateus", 0) != -1)
			{
				if(PlayerPrefs.GetInt("rateus", 0) < 3)
				{
					PlayerPrefs.SetInt("rateus",PlayerPrefs.GetInt("rateus") + 1);
				}else if(PlayerPrefs.GetInt("rateus") >= 3) // else show rateus popup
				{
					rateUsDialog.SetActive(true);
					PlayerPrefs.SetInt("rateus", 0);
				}
				PlayerPrefs.Save();
			}
		}
		// If Remove ads is not bought then load interstitial ad
		if(PlayerPrefs.GetInt(GameConstants.removeadsHashKey,0) != 1)
		{
			Debug.Log("enter in Mission Successful ads");
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
	}

	/// <summary>
	/// Pays only failure cash plus headshot cash into TOTAL_CASH and saves it at once; gold is not
	/// touched.
	/// </summary>
	public void MissionFailed(){
		currentCashValue = GameConstants.currentObjectiveFailureCash+headshotCashValue;
		GameConstants.TOTAL_CASH += currentCashValue;

		PlayerPrefs.SetInt ("totalcash", GameConstants.TOTAL_CASH);
		PlayerPrefs.Save ();

		// Reset support mission count on mission fail, so player have to play 3 support missions in a row to get extra gold
		if(GameConstants.SELECTED_MISSION_TYPE == GameConstants.MISSION_TYPE.SUPPORT_ZONE)
		{
			PlayerPrefs.SetInt("3_support_mission_in_a_row", 0);
			PlayerPrefs.Save ();
		}
		iTween.ScaleTo(gameoverDialog.objectiveTotalMissionCashText.gameObject, iTween.Hash("x", 0.229f,"y", 0.229f,"easetype", iTween.EaseType.easeOutElastic,"time", 0.5f));
		gameoverDialog.objectiveCashText.text = GameConstants.currentObjectiveFailureCash +"";
		gameoverDialog.otherBonusCashText.text = otherBonusCashValue +"";
		gameoverDialog.headshotCashText.text = headshotCashValue +"";
		gameoverDialog.objectiveTotalMissionCashText.text = currentCashValue +"";
		gameoverDialog.ShowLevelFailed(0);

		// If Remove ads is not bought then load interstitial ad
		if(PlayerPrefs.GetInt(GameConstants.removeadsHashKey,0) != 1)
		{
			Debug.Log("enter in Mission fail ads");
			MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		}
	}

	/// <summary>
	/// Opens the rating link and stores -1 under rateus, which MissionComplete treats as already
	/// rated.
	/// </summary>
	public void RateUsButtonClickEvent(GameObject sender)
	{
		buttonSoundObject.Play();
		AGameUtils.rateUsLink();
		PlayerPrefs.SetInt("rateus", -1);
		PlayerPrefs.Save();
		rateUsDialog.SetActive(false);
	}
	/// <summary>
	/// Closes the prompt after starting the feedback email. The rateus count stays where
	/// MissionComplete reset it, so the prompt returns after further successes.
	/// </summary>
	public void RateLaterButtonClickEvent(GameObject sender){

		buttonSoundObject.Play();
		SendFeedbackMail();
		rateUsDialog.SetActive(false);
	}
	/// <summary>
	/// Closes the prompt without changing the stored count.
	/// </summary>
	public void CancelButtonClickEvent(GameObject sender){
		buttonSoundObject.Play();
		rateUsDialog.SetActive(false);
	}

	/// <summary>
	/// A timeScale of 0 freezes scaled-time movement and physics while the pause dialog is up;
	/// ResumeButtonClickEvent reverses each of these steps.
	/// </summary>
	public void PauseButtonClickEvent(GameObject sender){
		GameConstants.isGamePaused = true;
		buttonSoundObject.Play();
		SetControlsActive(false);
		pauseDialog.gameObject.SetActive (true);
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Looks up the player object by name on each tap and switches it to the opposite of its
	/// current isStand state.
	/// </summary>
	public void StandSitButtonClickEvent(GameObject sender){
		buttonSoundObject.Play();
		MovementDecision movement = GameObject.Find("newPlayer").GetComponent<MovementDecision>();
		movement.PlayerSittingStandingSwitching(!movement.isStand);
	}

	public void ResumeButtonClickEvent(GameObject sender){
		GameConstants.isGamePaused = false;
		buttonSoundObject.Play();
		Time.timeScale = 1f;
		SetControlsActive (true);
		pauseDialog.gameObject.SetActive(false);
	}

	/// <summary>
	/// timeScale is restored before loading because it is global and would otherwise leave the next
	/// scene frozen after a pause.
	/// </summary>
	public void HomeButtonClickEvent(GameObject sender){
		buttonSoundObject.Play ();
		GameConstants.Reset();
		GameConstants.lastLevelIndex = 0;
		Time.timeScale = 1f;
		Application.LoadLevel ("MainMenu");
	}

	/// <summary>
	/// When isMissionCompleted is set, LEVEL_NO is lowered by one before the scene reloads, so
	/// Start then indexes the level tables with the lower number.
	/// </summary>
	public void RestartButtonClickEvent(GameObject sender){

		Time.timeScale = 1f;
		buttonSoundObject.Play ();
		if(GameConstants.isMissionCompleted)
		{
			GameConstants.LEVEL_NO--;
		}
		Application.LoadLevel (Application.loadedLevelName);
	}

	/// <summary>
	/// Returns to the main menu with lastLevelIndex 1 and TUTORIAL_TAG 2 after a tutorial mission,
	/// or lastLevelIndex 5 otherwise.
	/// </summary>
	public void NextButtonClickEvent(GameObject sender){
		buttonSoundObject.Play ();
		Time.timeScale = 1f;
		if(isTutorialEnabled)
		{
			GameConstants.lastLevelIndex = 1;
			GameConstants.TUTORIAL_TAG = 2;
		}
		else{
			GameConstants.lastLevelIndex = 5;
		}
		Application.LoadLevel ("MainMenu");
	}

	public void SetCurrentObjectiveText(string text_){
		
		ObjectiveMessageText.text = text_;
	}

	/// <summary>
	/// Clones the UnscaledTimer object found in Start, parents it under this HUD and sets its
	/// duration before returning it.
	/// </summary>
	private UnscaledTimer CreateUnscaledTimer(float delay_){
		GameObject timerbar = (GameObject)Instantiate(prefab_unscaledTimer, Vector3.zero, Quaternion.identity);
		timerbar.transform.parent = transform;
		UnscaledTimer timer = (UnscaledTimer)timerbar.GetComponent("UnscaledTimer");
		timer.SetTimeDuration(delay_);
		return timer;
	}	

}

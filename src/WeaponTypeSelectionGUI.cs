/*
 * Lets the player pick a weapon category. The Sniper and Assault Rifle handlers write the choice
 * into weaponSelectionCategory.SelectedCategory and ask SceneSwitcher to load the weapon selection
 * scene, while Back and Escape return to the main weapon screen. During the tutorial, Start hides
 * Back and both category buttons, then shows only the button and bobbing indicator matching
 * GameConstants.TUTORIAL_TAG: 1 for Sniper and 2 for Assault Rifle. Clicking that button advances
 * the tag to 3 or 4 respectively.
 */
using UnityEngine;

public class WeaponTypeSelectionGUI : MonoBehaviour {

	public DialogButton SniperButton;
	public DialogButton AssaultRifleButton;
	public DialogButton ShotgunButton;
	public DialogButton BackButton;

	public SceneSwitcher sceneSwitcher;
	public WeaponSelection weaponSelectionCategory;
	public GameObject[]TutorialButtons;

	/// <summary>
	/// On first activation OnEnable runs before Start, so sceneSwitcher must already be assigned in
	/// the Inspector here.
	/// </summary>
	void OnEnable(){
		//Register button click callbacks
		if(sceneSwitcher.totalcash){
			sceneSwitcher.RefreshCurrency();
		}
		sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
		sceneSwitcher.StoreButton.TouchDown_Click_Event += StoreButtonClickEventListener;
	}
	/// <summary>
	/// Removes the shared Back and Store handlers so this screen stops reacting once it is hidden.
	/// </summary>
	void OnDisable()
	{
		//Unregister button click callbacks
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
		sceneSwitcher.StoreButton.TouchDown_Click_Event -= StoreButtonClickEventListener;
	}
	void Start () 
	{
		//Register button click callbacks
		SniperButton.TouchDown_Click_Event += SniperButtonClickListener;
		AssaultRifleButton.TouchDown_Click_Event += AssaultRifleButtonClickListener;
		sceneSwitcher = (GameObject.Find("SceneSwitcher")).GetComponent<SceneSwitcher>();
		sceneSwitcher.RefreshCurrency ();
		TutorialButtons [0].gameObject.SetActive (false);
		TutorialButtons [1].gameObject.SetActive (false);
		// Any tutorial tag other than 1 or 2 leaves both category buttons and both indicators
		// hidden.
		if (GameConstants.isTutorialEnabled ()) {
			sceneSwitcher.Backbutton.SetActive(false);
			SniperButton.SetActive(false);
			AssaultRifleButton.SetActive(false);
			if(GameConstants.TUTORIAL_TAG == 1){
				TutorialButtons[0].SetActive(true);
				SniperButton.SetActive(true);
				// The indicator bobs 0.2 units down and back at speed 0.6, ignoring time scale.
				iTween.MoveTo(TutorialButtons[0],iTween.Hash("y",TutorialButtons[0].transform.position.y-0.2f,"speed",0.6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"ignoretimescale",true));
			}else if(GameConstants.TUTORIAL_TAG == 2){
				TutorialButtons[1].SetActive(true);
				AssaultRifleButton.SetActive(true);
				iTween.MoveTo(TutorialButtons[1],iTween.Hash("y",TutorialButtons[1].transform.position.y-0.2f,"speed",0.6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"ignoretimescale",true));
			}
			
		} else {
			sceneSwitcher.Backbutton.SetActive(true);
			SniperButton.SetActive(true);
			AssaultRifleButton.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Loads the in-app screen with this GUI as the one being left, then sets that screen's
	/// selectedScene to WeaponSelectionTypeSelection.
	/// </summary>
	public void StoreButtonClickEventListener (GameObject sender){		
		sceneSwitcher.PlayButtonClickSound ();
		sceneSwitcher.LoadInAppGUI(sceneSwitcher.GetWeaponTypeSelectionGUI());
		sceneSwitcher.GetInAppGUI().GetComponent<InAppSceneScript>().selectedScene=InAppSceneScript.SceneEnum.WeaponSelectionTypeSelection;
	}
	public void SniperButtonClickListener(GameObject sender)
	{
		// Advances the tutorial tag from 1 to 3 only while the sniper step is current; the
		// category is recorded before the scene loads.
		if (GameConstants.IS_TUTORIAL_ENABLED && GameConstants.TUTORIAL_TAG==1) {
			GameConstants.TUTORIAL_TAG = 3;
		}
		sceneSwitcher.PlayButtonClickSound();
		weaponSelectionCategory.SelectedCategory = WeaponBehavior.WeaponTypeEnum.Sniper;
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetWeaponTypeSelectionGUI());
	}
	
	public void AssaultRifleButtonClickListener(GameObject sender)
	{
		// Same step for assault rifles, moving the tag from 2 to 4.
		if (GameConstants.IS_TUTORIAL_ENABLED && GameConstants.TUTORIAL_TAG==2) {
			GameConstants.TUTORIAL_TAG = 4;
		}
		sceneSwitcher.PlayButtonClickSound();
		weaponSelectionCategory.SelectedCategory = WeaponBehavior.WeaponTypeEnum.AssaultRifle;
		sceneSwitcher.LoadWeaponSelectionScene(sceneSwitcher.GetWeaponTypeSelectionGUI());
	}
	
	public void ShotgunButtonClickListener(GameObject sender)
	{
		sceneSwitcher.PlayButtonClickSound();
		weaponSelectionCategory.SelectedCategory = WeaponBehavior.WeaponTypeEnum.Sniper;
		sceneSwitcher.LoadWeaponSelectionScene (sceneSwitcher.GetWeaponTypeSelectionGUI ());
	}
	
	public void BackButton_ClickListener(GameObject sender)
	{
		sceneSwitcher.PlayButtonClickSound();
		sceneSwitcher.LoadWeaponSelectionMainGUI (sceneSwitcher.GetWeaponTypeSelectionGUI ());
	}

	// Update is called once per frame
	void Update () 
	{
		// Escape behaves like Back, except during the tutorial, where Back is hidden.
		if(Input.GetKeyUp(KeyCode.Escape) && !GameConstants.IS_TUTORIAL_ENABLED){
			BackButton_ClickListener(null);
		}
	}
}

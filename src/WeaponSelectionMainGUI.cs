/*
 * Drives the weapon loadout screen by showing either the primary or the secondary weapon model
 * from WeaponsManager. It fills four TextMesh labels with that weapon's default damage, accuracy,
 * zoom and clip size, and sets the switch button's sprite to match the weapon type.
 * CheckActiveWeapons does the full refresh at Start and when the screen is re-enabled. The switch
 * button toggles between the two weapons in place and records the choice in
 * switchedWeaponCategory, so a later refresh reopens the same slot. The other buttons hand control
 * to SceneSwitcher to load another screen, and each frame Update keeps the preview camera aimed at
 * its target, limited in height and no farther away than WHC_Distance.
 */
using UnityEngine;

public class WeaponSelectionMainGUI : MonoBehaviour 
{
	public Transform SniperObject;
	public Transform AssaultRifleObject;
	public Transform ShotgunObject;

	public TextMesh text_damage;
	public TextMesh text_accuracy;
	public TextMesh text_zoom;
	public TextMesh text_clipsize;

	/// <summary>
	/// Largest allowed distance from WHC to WHCLookAtTarget; Update pulls the camera in to this
	/// distance whenever it drifts beyond it, but never pushes it outward when it is closer.
	/// </summary>
	public float WHC_Distance=8f;

	private Transform[] SniperArray;
	private Transform[] AssaultRifleArray;
	private Transform[] ShotgunArray;
	public Transform[] WeaponSpecs;
	public DialogButton SwitchWeaponbutton;
	public DialogButton WeaponsButton;
	public DialogButton NextButton;
	public DialogButton UpgradeButton;

	public Sprite SniperSprite;
	public Sprite ShotgunSprite;
	public Sprite AssaultRifleSprite;
	/// <summary>
	/// Slot the player last switched to; CheckActiveWeapons selects that slot when its weapon
	/// exists, so the choice is kept when the screen is left and shown again. Start sets it to
	/// Primary.
	/// </summary>
	Weapon.WeaponPrimarySecondaryStatus switchedWeaponCategory;
	public SceneSwitcher sceneSwitcher;
	/// <summary>
	/// When false, Update still handles Escape but skips all camera aiming, height clamping and
	/// distance correction.
	/// </summary>
	public bool enableWeaponMovement=true;
	public Camera WHC;
	public Transform WHCLookAtTarget;
	public float WHCOffsetY;
	private GameObject ButtonSoundObject;
	public GameObject SpecsBg;
	int selectedIndex=0;
	public WeaponsManagementArrayScript WeaponsManager;
	public GameObject[] TutorialButtons;
	/// <summary>
	/// Unity calls OnEnable before Start on first activation, so sceneSwitcher must already be set
	/// in the Inspector at this point; the refresh is skipped entirely while no primary weapon
	/// exists.
	/// </summary>
	void OnEnable()
	{
		if(WeaponsManager.GetPrimaryWeapon()!=null){
			CheckActiveWeapons();
			if(sceneSwitcher.totalcash){
				sceneSwitcher.RefreshCurrency();
			}
		}
		//Register button click callbacks
		sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
		sceneSwitcher.StoreButton.TouchDown_Click_Event += StoreButtonClickEventListener;
	}
	/// <summary>
	/// Handlers added to the shared SceneSwitcher buttons in OnEnable are removed here, so a hidden
	/// screen does not react to Back or Store touches.
	/// </summary>
	void OnDisable()
	{
		//Unregister button click callbacks
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
		sceneSwitcher.StoreButton.TouchDown_Click_Event -= StoreButtonClickEventListener;
	}

	void Start () 
	{
		PlayerPrefs.SetInt("weapon0",1);
		// Replaces any Inspector reference with the component on the scene object named
		// SceneSwitcher.
		sceneSwitcher = (GameObject.Find("SceneSwitcher")).GetComponent<SceneSwitcher>();
		ButtonSoundObject = GameObject.Find("buttonsoundobject");
		switchedWeaponCategory = Weapon.WeaponPrimarySecondaryStatus.Primary;
		sceneSwitcher.RefreshCurrency ();
		//Register button click callbacks
		SwitchWeaponbutton.TouchDown_Click_Event += SwitchWeaponButtonClickListener;
		WeaponsButton.TouchDown_Click_Event += WeaponsButtonClickListener;
		NextButton.TouchDown_Click_Event += NextButtonClickListener;
		UpgradeButton.TouchDown_Click_Event += UpgradeButtonClickListener;
		// Caches the direct children of SniperObject and AssaultRifleObject in child order.
		SniperArray = new Transform[SniperObject.childCount];
		for(int i=0;i<SniperArray.Length;i++){
			SniperArray[i] = SniperObject.GetChild(i);
		}

		AssaultRifleArray = new Transform[AssaultRifleObject.childCount];
		for(int i=0;i<AssaultRifleArray.Length;i++){
			AssaultRifleArray[i] = AssaultRifleObject.GetChild(i);
		}
		// Runs after switchedWeaponCategory is set to Primary, so the first refresh shows the
		// primary weapon whenever one exists.
		CheckActiveWeapons();
		TutorialButtons [0].SetActive (false);
		TutorialButtons [1].SetActive (false);
		// In tutorial mode only the Weapons button stays usable. The second tutorial indicator
		// bobs 0.2 units up and back at speed 0.6, regardless of time scale. Upgrade, Next, the
		// switch button's parent and Back are hidden, and the Weapons button's first child pulses
		// toward blue.
		if (GameConstants.IS_TUTORIAL_ENABLED) {
			TutorialButtons [1].SetActive (true);
			iTween.MoveTo(TutorialButtons[1],iTween.Hash("y",TutorialButtons[1].transform.position.y+0.2f,"speed",0.6f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong,"ignoretimescale",true));

			UpgradeButton.SetActive(false);
			NextButton.SetActive(false);
			SwitchWeaponbutton.transform.parent.gameObject.SetActive(false);
			sceneSwitcher.Backbutton.gameObject.SetActive(false);
			iTween.ColorTo(WeaponsButton.transform.GetChild(0).gameObject, iTween.Hash("color", Color.blue, "time", 1, "easetype", "linear","looptype","pingpong"));
		} else {
			// Outside the tutorial, the first child of the Weapons button is destroyed, so the
			// pulsing highlight exists only during the tutorial.
			Destroy(WeaponsButton.transform.GetChild(0).gameObject);
		}
	}
		
	/// <summary>
	/// Opens the in-app screen with this GUI as the one being left, then sets that screen's
	/// selectedScene to WeaponSelectionMain.
	/// </summary>
	public void StoreButtonClickEventListener (GameObject sender){
		sceneSwitcher.PlayButtonClickSound ();
		sceneSwitcher.LoadInAppGUI(sceneSwitcher.GetWeaponSelectionMainGUI());
		sceneSwitcher.GetInAppGUI().GetComponent<InAppSceneScript>().selectedScene=InAppSceneScript.SceneEnum.WeaponSelectionMain;
	}
	public void NextButtonClickListener(GameObject sender){
		sceneSwitcher.PlayButtonClickSound ();
		sceneSwitcher.LoadRegionSelectionGUI (sceneSwitcher.GetWeaponSelectionMainGUI ());
	}
	/// <summary>
	/// Hides both weapon models before the upgrade GUI loads. The primary is used without a null
	/// check, while the secondary is checked first.
	/// </summary>
	public void UpgradeButtonClickListener(GameObject sender)
	{
		sceneSwitcher.PlayButtonClickSound();
			WeaponsManager.GetPrimaryWeapon().gameObject.SetActive(false);
			if(WeaponsManager.GetSecondaryWeapon()!=null)
				WeaponsManager.GetSecondaryWeapon().gameObject.SetActive(false);
			sceneSwitcher.LoadWeaponUpgradeGUI(sceneSwitcher.GetWeaponSelectionMainGUI());
	}
	public void WeaponsButtonClickListener(GameObject sender)
	{
		sceneSwitcher.PlayButtonClickSound();
		sceneSwitcher.LoadWeaponTypeSelectionGUI(sceneSwitcher.GetWeaponSelectionMainGUI());
	}
	// Update is called once per frame
	void Update () 
	{
		// Escape behaves like the Back button, except during the tutorial, where Back is hidden.
		if(Input.GetKeyUp(KeyCode.Escape) && !GameConstants.IS_TUTORIAL_ENABLED){
			BackButton_ClickListener(null);
		}
		if(!enableWeaponMovement){
			return;
		}
		// Aims the preview camera at the target, then clamps its local y to the range -51 to -46
		// before the distance check.
		WHC.transform.LookAt(WHCLookAtTarget);
		//Y_Correction
		WHC.transform.localPosition = new Vector3(WHC.transform.localPosition.x,
		                                         Mathf.Clamp(WHC.transform.localPosition.y, -51,-46),
		                                          WHC.transform.localPosition.z);

		// Moves the camera straight toward the target by the excess distance. For example, with
		// WHC_Distance 8 and a current distance of 10, the unit direction is scaled by 2, and the
		// camera ends 8 units away.
		float currentDistance=Vector3.Distance(WHCLookAtTarget.transform.position, WHC.transform.position);
		if(currentDistance>WHC_Distance){
			Vector3 distanceToMove = (WHCLookAtTarget.transform.position-WHC.transform.position);
			distanceToMove = distanceToMove.normalized;
			distanceToMove*=currentDistance-WHC_Distance;
			WHC.transform.position += distanceToMove;
		}
	}

	/// <summary>
	/// Hides both weapons, chooses which one to show, activates it and copies its defaults to the
	/// labels. The slot stored in switchedWeaponCategory wins when that weapon exists; otherwise
	/// the manager's current selection is kept.
	/// </summary>
	public void CheckActiveWeapons()
	{
		GameConstants.isWeaponCameraMovementEnabled = true;


		if (WeaponsManager.GetPrimaryWeapon()!=null){
			WeaponsManager.GetPrimaryWeapon().gameObject.SetActive(false);
		}
		
		if (WeaponsManager.GetSecondaryWeapon()!=null){
			WeaponsManager.GetSecondaryWeapon().gameObject.SetActive(false);
		}
		//Check Selected Weapon
		Weapon currentWeapon;
		if(switchedWeaponCategory==Weapon.WeaponPrimarySecondaryStatus.Primary && WeaponsManager.GetPrimaryWeapon()!=null){
			currentWeapon = WeaponsManager.GetPrimaryWeapon();
			WeaponsManager.SetSelectedWeapon(currentWeapon);
			
			
		}else if(switchedWeaponCategory==Weapon.WeaponPrimarySecondaryStatus.Secondary && WeaponsManager.GetSecondaryWeapon()!=null){
			currentWeapon = WeaponsManager.GetSecondaryWeapon();
			WeaponsManager.SetSelectedWeapon(currentWeapon);
		}
		
		
		// A selection is activated only when it equals the primary or the secondary. With no
		// selection at all, the primary is shown and selected, which requires a primary weapon.
		currentWeapon = WeaponsManager.GetSelectedWeapon();
		if(currentWeapon!=null){
			if(WeaponsManager.GetSelectedWeapon()== WeaponsManager.GetPrimaryWeapon()){
				currentWeapon = WeaponsManager.GetPrimaryWeapon();
				currentWeapon.gameObject.SetActive(true);
			}else if(WeaponsManager.GetSelectedWeapon()== WeaponsManager.GetSecondaryWeapon()){
				currentWeapon = WeaponsManager.GetSecondaryWeapon();
				currentWeapon.gameObject.SetActive(true);
			}
		}else{
			WeaponsManager.GetPrimaryWeapon().gameObject.SetActive(true);
			if(WeaponsManager.GetSecondaryWeapon()!=null){
				WeaponsManager.GetSecondaryWeapon().gameObject.SetActive(false);
			}
			currentWeapon = WeaponsManager.GetPrimaryWeapon();
			WeaponsManager.SetSelectedWeapon(currentWeapon);
		}
		
		
		if(WeaponsManager.GetSelectedWeapon()!=null){
			SwitchWeaponTypeSprite(WeaponsManager.GetSelectedWeapon().WeaponType);
		}
		
		// currentWeapon is the weapon chosen above, and the labels take its Default values.
		text_damage.text = currentWeapon.DefaultDamage.ToString();
		text_accuracy.text = currentWeapon.DefaultAccuracy.ToString();
		text_zoom.text = currentWeapon.DefaultZoom.ToString();
		text_clipsize.text = currentWeapon.DefaultClipSize.ToString();
	}
	
	/// <summary>
	/// Toggles based on whether the secondary model is active. If it is showing, the primary is
	/// shown and selected; otherwise the secondary is. The sprite, labels and
	/// switchedWeaponCategory are updated to match, and nothing changes when there is no secondary.
	/// </summary>
	public void SwitchWeaponButtonClickListener(GameObject sender)
	{
		sceneSwitcher.PlayButtonClickSound();
		
		// With no secondary weapon the primary stays shown.
		if(WeaponsManager.GetSecondaryWeapon()==null){
			return;
		}
		if(WeaponsManager.GetSecondaryWeapon().gameObject.activeSelf==true)
		{
			WeaponsManager.GetPrimaryWeapon().gameObject.SetActive(true);
			WeaponsManager.GetSecondaryWeapon().gameObject.SetActive(false);
			WeaponsManager.SetSelectedWeapon(WeaponsManager.GetPrimaryWeapon());
			SwitchWeaponTypeSprite(WeaponsManager.GetPrimaryWeapon().WeaponType);
			text_damage.text = WeaponsManager.GetPrimaryWeapon().GetComponent<Weapon>().DefaultDamage.ToString();
			text_accuracy.text = WeaponsManager.GetPrimaryWeapon().GetComponent<Weapon>().DefaultAccuracy.ToString();
			text_zoom.text = WeaponsManager.GetPrimaryWeapon().GetComponent<Weapon>().DefaultZoom.ToString();
			text_clipsize.text = WeaponsManager.GetPrimaryWeapon().GetComponent<Weapon>().DefaultClipSize.ToString();
			switchedWeaponCategory = Weapon.WeaponPrimarySecondaryStatus.Primary;
		}
		else
		{
			WeaponsManager.GetPrimaryWeapon().gameObject.SetActive(false);
			WeaponsManager.GetSecondaryWeapon().gameObject.SetActive(true);
			WeaponsManager.SetSelectedWeapon(WeaponsManager.GetSecondaryWeapon());
			SwitchWeaponTypeSprite(WeaponsManager.GetSecondaryWeapon().WeaponType);
			text_damage.text = WeaponsManager.GetSecondaryWeapon().GetComponent<Weapon>().DefaultDamage.ToString();
			text_accuracy.text = WeaponsManager.GetSecondaryWeapon().GetComponent<Weapon>().DefaultAccuracy.ToString();
			text_zoom.text = WeaponsManager.GetSecondaryWeapon().GetComponent<Weapon>().DefaultZoom.ToString();
			text_clipsize.text = WeaponsManager.GetSecondaryWeapon().GetComponent<Weapon>().DefaultClipSize.ToString();
			switchedWeaponCategory = Weapon.WeaponPrimarySecondaryStatus.Secondary;
		}
		
	}
	/// <summary>
	/// Sniper and AssaultRifle have their own sprites; every other weapon type gets ShotgunSprite.
	/// </summary>
	public void SwitchWeaponTypeSprite(WeaponBehavior.WeaponTypeEnum type)
	{
		switch(type)
		{
		case WeaponBehavior.WeaponTypeEnum.Sniper:
			SwitchWeaponbutton.GetComponent<SpriteRenderer>().sprite=SniperSprite;
			break;
		case WeaponBehavior.WeaponTypeEnum.AssaultRifle:
			SwitchWeaponbutton.GetComponent<SpriteRenderer>().sprite=AssaultRifleSprite;
			break;
		default:
			SwitchWeaponbutton.GetComponent<SpriteRenderer>().sprite=ShotgunSprite;
			break;
		}
	}
	public void ShowLockedDialog()
	{
		sceneSwitcher.PlayButtonClickSound ();
	}
	//This Dialog OK Button
	public void LockedDialogOkButton_OnClick(GameObject sender)
	{
		sceneSwitcher.PlayButtonClickSound ();
		ButtonSoundObject.audio.Play ();
	}
	/// <summary>
	/// Unsubscribing first means further Back touches do not run this again while the main menu
	/// loads. OnDisable's later removal of the same handler then has no effect, because removing an
	/// absent delegate does nothing.
	/// </summary>
	public void BackButton_ClickListener(GameObject sender)
	{
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
		sceneSwitcher.PlayButtonClickSound ();
		sceneSwitcher.LoadMainMenuScene (sceneSwitcher.GetWeaponSelectionMainGUI ());
	}
}

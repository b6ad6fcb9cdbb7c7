/*
 * Runs the weapon upgrade screen. It shows the selected weapon's stats, lets the player pick one
 * of five upgrade categories, previews the next level's stat gains and cash or gold prices, and
 * charges currency to raise that level. Start wires the button events once and caches scene
 * references, while OnEnable and UpdateWeaponSpecificationText refresh the display and select the
 * ammo category. Each category listener loads its attribute array, price array and current level
 * into shared fields, which ShowPrices, SetUpgradeValues and the buy handlers then read, so a
 * category must be selected before a purchase. Update keeps the preview camera aimed at its target
 * and within range.
 */
using UnityEngine;




public class WeaponUpgradeGUI : MonoBehaviour {

	/// <summary>
	/// Largest allowed distance between the camera and WHCLookAtTarget; Update pulls the camera in
	/// when it is farther than this.
	/// </summary>
	public float WHC_Distance = 8f;
	/// <summary>
	/// When false, Update returns at once, so the camera is neither aimed, clamped nor moved.
	/// </summary>
	public bool enableWeaponMovement = true;

	public Transform SniperObject;
	public Transform AssaultRifleObject;
	public Transform ShotgunObject;

	public TextMesh text_damage;
	public TextMesh text_accuracy;
	public TextMesh text_zoom;
	public TextMesh text_clipsize;

	Sprite[] StarsArray;
	public Transform selectionHover;
	Transform[] SniperArray;
	Transform[] AssaultRifleArray;
	Transform[] ShotgunArray;

	public DialogButton AmmoButton;
	public DialogButton BarrelButton;
	public DialogButton MuzzleButton;
	public DialogButton StockButton;
	public DialogButton SightsButton;

	/// <summary>
	/// Game object of the last clicked category button; BuyItemNow compares it by reference to
	/// choose which upgrade level to raise.
	/// </summary>
	GameObject selectedButton;

	public DialogButton BuyWithCashButton;
	public DialogButton BuyWithGoldButton;
	public GameObject centerPricePosition;
	public GameObject OrSprite;

	public SceneSwitcher sceneSwitcher;
	public Camera WHC;
	public Transform WHCLookAtTarget;
	public float WHCOffsetY;

	public NotEnoughDialog notEnoughDialog;

	GameObject ButtonSoundObject;

	public GameObject SpecsBg;
	int selectedIndex;

	/// <summary>
	/// Refreshes and subscribes only when the weapons manager has a selected weapon. The store and
	/// back subscriptions are paired with the removals in OnDisable, so enabling the screen again
	/// does not stack handlers.
	/// </summary>
	void OnEnable() {
		if (WeaponsManager.GetSelectedWeapon() != null) {
			selectedWeapon = WeaponsManager.GetSelectedWeapon();
			UpdateWeaponSpecificationText();
			if (sceneSwitcher.totalcash) {
				sceneSwitcher.RefreshCurrency();
			}

			sceneSwitcher.StoreButton.TouchDown_Click_Event += StoreButtonClickEventListener;
			sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
		}
	}
	
	void OnDisable ()
	{
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
		sceneSwitcher.StoreButton.TouchDown_Click_Event -= StoreButtonClickEventListener;
	}
	
	/// <summary>
	/// Opens the in-app purchase GUI, passing this screen's GUI, then sets WeaponUpgrade as the
	/// selectedScene of that GUI's InAppSceneScript.
	/// </summary>
	public void StoreButtonClickEventListener(GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		sceneSwitcher.LoadInAppGUI(sceneSwitcher.GetWeaponUpgradeGUI());
		sceneSwitcher.GetInAppGUI().GetComponent<InAppSceneScript>().selectedScene = InAppSceneScript.SceneEnum.WeaponUpgrade;
	}

	/// <summary>
	/// Runs once per component lifetime, so the button listeners below are subscribed only once.
	/// The named scene objects must exist, or the GetComponent calls on a null Find result throw.
	/// </summary>
	void Start() {
		PlayerPrefs.SetInt("weapon0", 1);
		sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
		ButtonSoundObject = GameObject.Find("buttonsoundobject");
		notEnoughDialog = GameObject.Find("NotEnoughCashDialog").GetComponent<NotEnoughDialog>();
		notEnoughDialog.OkButton.TouchDown_Click_Event += NotEnoughDialog_OkButton_ClickListener;
		// The not-enough-currency dialog starts hidden and is shown only by the buy handlers.
		notEnoughDialog.Hide();
		sceneSwitcher.RefreshCurrency();
		AmmoButton.TouchDown_Click_Event += AmmoButton_ClickListener;
		BarrelButton.TouchDown_Click_Event += BarrelButton_ClickListener;
		MuzzleButton.TouchDown_Click_Event += MuzzleButton_ClickListener;
		StockButton.TouchDown_Click_Event += StockButton_ClickListener;
		SightsButton.TouchDown_Click_Event += SightsButton_ClickListener;
		BuyWithCashButton.TouchDown_Click_Event += BuyWithCashButton_ClickListener;
		BuyWithGoldButton.TouchDown_Click_Event += BuyWithGoldButton_ClickListener;
		
		SniperArray = new Transform[SniperObject.childCount];
		for (int i = 0; i < SniperArray.Length; i++) {
			SniperArray[i] = SniperObject.GetChild(i);
		}

		AssaultRifleArray = new Transform[AssaultRifleObject.childCount];
		for (int i = 0; i < AssaultRifleArray.Length; i++) {
			AssaultRifleArray[i] = AssaultRifleObject.GetChild(i);
		}

		// On first activation OnEnable runs before Start, so this refresh redraws the screen after
		// all listeners are wired.
		selectedWeapon = WeaponsManager.GetSelectedWeapon();

		UpdateWeaponSpecificationText();
	}

	/// <summary>
	/// Shows the four current stat values and sets each category button's first child sprite to
	/// starsSpriteArray indexed by that category's level, so a weapon at level 3 shows
	/// starsSpriteArray[3]. It ends by simulating an ammo click, which makes ammo the selected
	/// category and plays the click sound.
	/// </summary>
	public void UpdateWeaponSpecificationText() {
		text_damage.text = "" + selectedWeapon.GetWeaponDefaultDamageValue();
		text_accuracy.text = "" + selectedWeapon.GetWeaponDefaultAccuracyValue();
		text_zoom.text = "" + selectedWeapon.GetWeaponDefaultZoomValue();
		text_clipsize.text = "" + selectedWeapon.GetWeaponDefaultClipSizeValue();

		AmmoButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentAmmoUpgradeLevel()];
		BarrelButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentBarrelUpgradeLevel()];
		MuzzleButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentMuzzleUpgradeLevel()];
		StockButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentStockUpgradeLevel()];
		SightsButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentSightsUpgradeLevel()];
		selectedWeapon.gameObject.SetActive(true);

		AmmoButton_ClickListener(AmmoButton.gameObject);
	}

	public void NotEnoughDialog_OkButton_ClickListener(GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		notEnoughDialog.Hide();
	}

	public WeaponsManagementArrayScript WeaponsManager;
	/// <summary>
	/// Shared selection state written by the category listeners and read by the preview, price and
	/// purchase methods.
	/// </summary>
	Weapon.Attributes[] selectedButtonAttribs;
	Weapon.UpgradePriceClass[] selectedUpgradePrices;
	int currentUpgradelevel;
	/// <summary>
	/// Indexed directly by upgrade level, so it needs an entry for every level a category can
	/// reach, the full level included, because BuyItemNow shows the stars after the increase.
	/// </summary>
	public Sprite[] starsSpriteArray;
	Weapon selectedWeapon;
	int totalcash;
	int totalgold;
	
	/// <summary>
	/// Applies the attribute entry at currentUpgradelevel. Only positive fields overwrite a stat,
	/// so 0 means the level leaves that stat alone, and values replace the stat instead of adding
	/// to it. For example, an entry with Damage 40 and Zoom 0 sets damage to 40 and keeps zoom.
	/// </summary>
	public void SetUpgradeValues() {
		if (selectedButtonAttribs[currentUpgradelevel].Damage > 0) {
			selectedWeapon.SetWeaponDefaultDamageValue(selectedButtonAttribs[currentUpgradelevel].Damage);
		}
		
		if (selectedButtonAttribs[currentUpgradelevel].Zoom > 0) {
			selectedWeapon.SetWeaponDefaultZoomValue(selectedButtonAttribs[currentUpgradelevel].Zoom);
		}
		
		if (selectedButtonAttribs[currentUpgradelevel].Accuracy > 0) {
			selectedWeapon.SetWeaponDefaultAccuracyValue(selectedButtonAttribs[currentUpgradelevel].Accuracy);
		}
		
		if (selectedButtonAttribs[currentUpgradelevel].ClipSize > 0) {
			selectedWeapon.SetWeaponDefaultClipSizeValue(selectedButtonAttribs[currentUpgradelevel].ClipSize);
		}
		
		text_damage.text = "" + selectedWeapon.GetWeaponDefaultDamageValue();
		text_accuracy.text = "" + selectedWeapon.GetWeaponDefaultAccuracyValue();
		text_zoom.text = "" + selectedWeapon.GetWeaponDefaultZoomValue();
		text_clipsize.text = "" + selectedWeapon.GetWeaponDefaultClipSizeValue();
	}
		
	/// <summary>
	/// Uses a strict less-than, so cash exactly equal to the price buys it (500 against a price of
	/// 500 succeeds). When cash is short, nothing is charged and only the dialog appears.
	/// </summary>
	public void BuyWithCashButton_ClickListener(GameObject sender) {
		if (sceneSwitcher.GetTotalCash() < selectedUpgradePrices[currentUpgradelevel].Cash) {
			notEnoughDialog.ShowNotEnoughCash();
			return;
		} else {
			sceneSwitcher.ConsumeTotalCash(selectedUpgradePrices[currentUpgradelevel].Cash);
			BuyItemNow();
		}
	}
	
	/// <summary>
	/// Same flow as the cash purchase, but checks and spends gold.
	/// </summary>
	public void BuyWithGoldButton_ClickListener(GameObject sender) {
		if (sceneSwitcher.GetTotalGold() < selectedUpgradePrices[currentUpgradelevel].Gold) {
			notEnoughDialog.ShowNotEnoughGold();
			return;
		} else {
			sceneSwitcher.ConsumeTotalGold(selectedUpgradePrices[currentUpgradelevel].Gold);
			BuyItemNow();
		}
	}
		
	/// <summary>
	/// Raises the selected category's level, then applies the stats. SetUpgradeValues must run
	/// before the listener call, because currentUpgradelevel still holds the level just bought and
	/// the listener overwrites it with the new level. Re-running the listener loads the next
	/// level's preview and prices, or hides them once the category is full, and it plays the click
	/// sound again.
	/// </summary>
	public void BuyItemNow() {
		if (selectedButton == AmmoButton.gameObject) {
			selectedWeapon.IncreaseAmmoUpgradeLevel();
			SetUpgradeValues();
			AmmoButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentAmmoUpgradeLevel()];
			AmmoButton_ClickListener(selectedButton);
		} else if (selectedButton == BarrelButton.gameObject) {
			selectedWeapon.IncreaseBarrelUpgradeLevel();
			SetUpgradeValues();
			BarrelButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentBarrelUpgradeLevel()];
			BarrelButton_ClickListener(selectedButton);
		} else if (selectedButton == StockButton.gameObject) {
			selectedWeapon.IncreaseStockUpgradeLevel();
			SetUpgradeValues();
			StockButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentStockUpgradeLevel()];
			StockButton_ClickListener(selectedButton);
		} else if (selectedButton == MuzzleButton.gameObject) {
			selectedWeapon.IncreaseMuzzleUpgradeLevel();
			SetUpgradeValues();
			MuzzleButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentMuzzleUpgradeLevel()];
			MuzzleButton_ClickListener(selectedButton);
		} else if (selectedButton == SightsButton.gameObject) {
			selectedWeapon.IncreaseSightUpgradeLevel();
			SetUpgradeValues();
			SightsButton.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = starsSpriteArray[selectedWeapon.GetCurrentSightsUpgradeLevel()];
			SightsButton_ClickListener(selectedButton);
		}

		// Checked after every purchase, so each purchase made while the weapon is fully upgraded
		// sets the reward count to 5 again and logs again. Weapon types other than the three
		// listed get nothing.
		if (selectedWeapon.IsFullyUpgraded()) {
			if (selectedWeapon.WeaponType == WeaponBehavior.WeaponTypeEnum.Sniper) {
				GameConstants.GOLD_BAR_REWARD_COUNT = 5;
				Debug.Log("*** Achievement *** fully_upgrade_a_sniper - Unlocked");
			} else if (selectedWeapon.WeaponType == WeaponBehavior.WeaponTypeEnum.AssaultRifle ||
				selectedWeapon.WeaponType == WeaponBehavior.WeaponTypeEnum.RifleSniper) {
				GameConstants.GOLD_BAR_REWARD_COUNT = 5;
				Debug.Log("*** Achievement *** fully_upgrade_a_rifle - Unlocked");
			}
		}
	}
		
	/// <summary>
	/// Used when a category is full. It hides the "or" sprite and the gain preview under each stat
	/// text; the buy buttons were already deactivated by the calling listener.
	/// </summary>
	public void HideUpgradeCurrencyText() {
		OrSprite.SetActive(false);
		text_damage.transform.GetChild(0).gameObject.SetActive(false);
		text_accuracy.transform.GetChild(0).gameObject.SetActive(false);
		text_zoom.transform.GetChild(0).gameObject.SetActive(false);
		text_clipsize.transform.GetChild(0).gameObject.SetActive(false);
	}
		
	/// <summary>
	/// Picks a layout from the current level's prices. If only gold is positive (for example Cash
	/// 0, Gold 20), the gold button moves to the center and cash is hidden. If only cash is
	/// positive, the reverse happens. If neither is positive, both are hidden. If both are
	/// positive, both are shown with the "or" sprite, and Reset is called only in this case.
	/// </summary>
	public void ShowPrices() {
		OrSprite.SetActive(false);
		if (selectedUpgradePrices[currentUpgradelevel].Cash <= 0 && selectedUpgradePrices[currentUpgradelevel].Gold > 0) {
			BuyWithGoldButton.transform.position = centerPricePosition.transform.position;
			BuyWithCashButton.gameObject.SetActive(false);			
		} else if (selectedUpgradePrices[currentUpgradelevel].Cash > 0 && selectedUpgradePrices[currentUpgradelevel].Gold <= 0) {
			BuyWithCashButton.transform.position = centerPricePosition.transform.position;
			BuyWithGoldButton.gameObject.SetActive(false);			
		} else if (selectedUpgradePrices[currentUpgradelevel].Cash <= 0 && selectedUpgradePrices[currentUpgradelevel].Gold <= 0) {
			BuyWithGoldButton.gameObject.SetActive(false);
			BuyWithCashButton.gameObject.SetActive(false);
		} else {
			BuyWithGoldButton.gameObject.SetActive(true);
			BuyWithCashButton.gameObject.SetActive(true);			
			OrSprite.SetActive(true);
			BuyWithCashButton.Reset();
			BuyWithGoldButton.Reset();
		}
		
		// Both labels are written in every case, even on hidden buttons.
		BuyWithCashButton.transform.GetChild(0).GetComponent<TextMesh>().text = "" + selectedUpgradePrices[currentUpgradelevel].Cash;
		BuyWithGoldButton.transform.GetChild(0).GetComponent<TextMesh>().text = "" + selectedUpgradePrices[currentUpgradelevel].Gold;
	}
		
	/// <summary>
	/// Activates both buy buttons before ShowPrices so that ShowPrices can hide whichever the
	/// prices rule out. It then shows each gain preview only when that gain at the current level is
	/// positive.
	/// </summary>
	public void AllButtonsClickEventListener() {
		BuyWithCashButton.gameObject.SetActive(true);
		BuyWithGoldButton.gameObject.SetActive(true);
		
		text_damage.transform.GetChild(0).GetComponent<TextMesh>().text = "" + selectedButtonAttribs[currentUpgradelevel].Damage;
		text_accuracy.transform.GetChild(0).GetComponent<TextMesh>().text = "" + selectedButtonAttribs[currentUpgradelevel].Accuracy;
		text_zoom.transform.GetChild(0).GetComponent<TextMesh>().text = "" + selectedButtonAttribs[currentUpgradelevel].Zoom;
		text_clipsize.transform.GetChild(0).GetComponent<TextMesh>().text = "" + selectedButtonAttribs[currentUpgradelevel].ClipSize;
		
		ShowPrices();
		
		text_damage.transform.GetChild(0).gameObject.SetActive(selectedButtonAttribs[currentUpgradelevel].Damage > 0);
		text_accuracy.transform.GetChild(0).gameObject.SetActive(selectedButtonAttribs[currentUpgradelevel].Accuracy > 0);
		text_zoom.transform.GetChild(0).gameObject.SetActive(selectedButtonAttribs[currentUpgradelevel].Zoom > 0);
		text_clipsize.transform.GetChild(0).gameObject.SetActive(selectedButtonAttribs[currentUpgradelevel].ClipSize > 0);
	}
	
	/// <summary>
	/// Reparents the hover marker to the button and tweens it to the button's local origin over 0.5
	/// seconds. Because the tween ignores time scale, it still moves while the game is paused.
	/// </summary>
	public void SetSelectionHoverSpritePosition(Transform parent_) {
		selectionHover.transform.parent = parent_;
		selectionHover.transform.localScale = new Vector3(0.8f, 1f, 1f);
		iTween.MoveTo(selectionHover.gameObject, iTween.Hash(
			"ignoretimescale", true, "name", "selection",
			"position", Vector3.zero, "islocal", true, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuint
		));
	}
		
	/// <summary>
	/// Every category listener follows this order: move the hover marker, record the selection,
	/// switch the shared arrays, hide both buy buttons, then either preview the next level or hide
	/// the preview when full. The click sound always plays.
	/// </summary>
	public void AmmoButton_ClickListener(GameObject sender) {
		SetSelectionHoverSpritePosition(AmmoButton.transform);
		selectedButton = sender;
		selectedButtonAttribs = selectedWeapon.AmmoButtonAttribs;
		selectedUpgradePrices = selectedWeapon.AmmoUpgradePrices;
		
		BuyWithCashButton.gameObject.SetActive(false);
		BuyWithGoldButton.gameObject.SetActive(false);
		
		// The level is read only when the category is not full; otherwise currentUpgradelevel
		// keeps its previous value.
		if (!selectedWeapon.IsAmmoUpgradeFull()) {
			currentUpgradelevel = selectedWeapon.GetCurrentAmmoUpgradeLevel();
			AllButtonsClickEventListener();
		} else {
			HideUpgradeCurrencyText();
		}
		sceneSwitcher.PlayButtonClickSound();
	}
		
	public void BarrelButton_ClickListener(GameObject sender) {
		SetSelectionHoverSpritePosition(BarrelButton.transform);
		selectedButton = sender;
		selectedButtonAttribs = selectedWeapon.BarrelButtonAttribs;
		selectedUpgradePrices = selectedWeapon.BarrelUpgradePrices;
		
		BuyWithCashButton.gameObject.SetActive(false);
		BuyWithGoldButton.gameObject.SetActive(false);
		
		if (!selectedWeapon.IsBarrelUpgradeFull()) {
			currentUpgradelevel = selectedWeapon.GetCurrentBarrelUpgradeLevel();
			AllButtonsClickEventListener();
		} else {
			HideUpgradeCurrencyText();
		}
		sceneSwitcher.PlayButtonClickSound();
	}
	
		
	public void MuzzleButton_ClickListener(GameObject sender) {
		SetSelectionHoverSpritePosition(MuzzleButton.transform);
		selectedButton = sender;
		selectedButtonAttribs = selectedWeapon.MuzzleButtonAttribs;
		selectedUpgradePrices = selectedWeapon.MuzzleUpgradePrices;
		
		BuyWithCashButton.gameObject.SetActive(false);
		BuyWithGoldButton.gameObject.SetActive(false);
		
		if (!selectedWeapon.IsMuzzleUpgradeFull()) {
			currentUpgradelevel = selectedWeapon.GetCurrentMuzzleUpgradeLevel();
			AllButtonsClickEventListener();
		} else {
			HideUpgradeCurrencyText();
		}
		sceneSwitcher.PlayButtonClickSound();
	}
		
	public void StockButton_ClickListener(GameObject sender) {
		SetSelectionHoverSpritePosition(StockButton.transform);
		selectedButton = sender;
		selectedButtonAttribs = selectedWeapon.StockButtonAttribs;
		selectedUpgradePrices = selectedWeapon.StockUpgradePrices;
		
		BuyWithCashButton.gameObject.SetActive(false);
		BuyWithGoldButton.gameObject.SetActive(false);
		
		if (!selectedWeapon.IsStockUpgradeFull()) {
			currentUpgradelevel = selectedWeapon.GetCurrentStockUpgradeLevel();
			// AllButtonsClickEventListener reactivates both buttons and calls ShowPrices again, so
			// that second call decides the final layout.
			ShowPrices();
			AllButtonsClickEventListener();
		} else {
			HideUpgradeCurrencyText();
		}
		sceneSwitcher.PlayButtonClickSound();
	}
		
	public void SightsButton_ClickListener(GameObject sender) {
		SetSelectionHoverSpritePosition(SightsButton.transform);
		selectedButton = sender;
		selectedButtonAttribs = selectedWeapon.SightsButtonAttribs;
		selectedUpgradePrices = selectedWeapon.SightsUpgradePrices;
		
		BuyWithCashButton.gameObject.SetActive(false);
		BuyWithGoldButton.gameObject.SetActive(false);
		
		if (!selectedWeapon.IsSightUpgradeFull()) {
			currentUpgradelevel = selectedWeapon.GetCurrentSightsUpgradeLevel();
			ShowPrices();
			AllButtonsClickEventListener();
		} else {
			HideUpgradeCurrencyText();
		}
		sceneSwitcher.PlayButtonClickSound();
	}
		
	/// <summary>
	/// Aims the camera, clamps its local Y to between -51 and -46, then, if it is farther than
	/// WHC_Distance, moves it along the line to the target by the excess. For example, at distance
	/// 10 with WHC_Distance 8, it moves 2 units closer and ends exactly 8 away. A closer camera is
	/// not moved.
	/// </summary>
	void Update() {
		if (!enableWeaponMovement)
			return;

		//point the camera towards the target
		WHC.transform.LookAt(WHCLookAtTarget);
		
		WHC.transform.localPosition = new Vector3(WHC.transform.localPosition.x, Mathf.Clamp(
			WHC.transform.localPosition.y, -51, -46), WHC.transform.localPosition.z
		);
		
		//calc distance
		float distance = Vector3.Distance(WHCLookAtTarget.transform.position, WHC.transform.position);
		
		//move the camera only if we need to
		//if we're to far from target,move towards it
		if (distance > WHC_Distance) {
			Vector3 dir = WHCLookAtTarget.transform.position - WHC.transform.position;
						
			dir = dir.normalized;

			//here we "move" the camera towards/away from the target
			dir *= (distance - WHC_Distance);
			
			//and update our position
			WHC.transform.position += dir;
		}
	}
	
	public void ShowLockedDialog() {		
		sceneSwitcher.PlayButtonClickSound();
	}
	
	/// <summary>
	/// Plays two sounds, the switcher's click sound and ButtonSoundObject's own audio, then
	/// re-enables the back button.
	/// </summary>
	public void LockedDialogOkButton_OnClick(GameObject sender) {
		sceneSwitcher.PlayButtonClickSound();
		ButtonSoundObject.audio.Play();
		sceneSwitcher.Backbutton.GetComponent<DialogButton>().SetActive(true);
	}
	
	/// <summary>
	/// Unsubscribes itself first, so further back taps do not reach this listener until OnEnable
	/// subscribes again. The later removal in OnDisable then does nothing.
	/// </summary>
	public void BackButton_ClickListener(GameObject sender) {
		sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
		sceneSwitcher.PlayButtonClickSound();
		sceneSwitcher.LoadWeaponSelectionMainGUI(sceneSwitcher.GetWeaponUpgradeGUI());
	}
}

/*
 * Runs a weapon selection screen: a draggable row of slots for one weapon category, where tapping
 * an unlocked slot shows that weapon's model, stats and prices. The player can buy the shown
 * weapon with cash or gold kept in PlayerPrefs, then assign it as primary or secondary. Start
 * wires button events and tutorial state, and Initialize lays out the slots and picks the weapon
 * to show. Releasing the mouse triggers a raycast that selects a slot through
 * SetCategoryObjectPosition and SetHoverSprite. PreviousWeapon is the shared state: the weapon on
 * show, which every buy and assign handler acts on. A weapon's purchase is stored under the key
 * made from its WeaponIndex followed by "unlocked".
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 	Weapon selection manager script.
/// </summary>
public class WeaponSelection : MonoBehaviour {
  private Vector3 startingPoint;

  /// <summary>
  /// Screen-space position of the carousel, sampled in OnMouseDown; its z gives the depth at which
  /// OnMouseDrag converts the pointer back to world space.
  /// </summary>
  private Vector3 screenPoint;
  /// <summary>
  /// World-space gap between the carousel and the pointer at the last sample, added back during
  /// drag so the carousel does not jump to the pointer.
  /// </summary>
  private Vector3 offset;
  private Vector3 scanPos;

  // showing text
  public TextMesh text_damage;

  public TextMesh text_accuracy;
  public TextMesh text_zoom;
  public TextMesh text_clipsize;

  private Vector3 diff;
  /// <summary>
  /// Pointer x in pixels at the last press, drag frame or release; OnMouseDrag compares it with the
  /// current x to tell a drag from a tap.
  /// </summary>
  private float oldPoint;
  private float dragIncrement;

  // Cameras
  public Camera cam;

  public Camera WHC;
  public Transform WHCLookAtTarget;
  public float WHC_Distance = 8f;

  /// <summary>
  /// Set once the pointer moves 1.3 pixels or more between drag samples, so the release that ends a
  /// drag does not also select a slot; cleared at the end of OnMouseUpEvent.
  /// </summary>
  private bool disableSelection;

  /// <summary>
  /// Slots whose child index is greater than this are marked locked, e.g. with 3, children 0 to 3
  /// are open and 4 on are locked; Start replaces the default with the stored value.
  /// </summary>
  private int unlockedLevels = 3;
  private Transform[] LevelsArray;

  // UI
  public GameObject BackButton;

  public GameObject SelectedWeaponTickSprite;

  public GameObject HoverSprite;
  public GameObject LevelLength;
  public GameObject Prefab_LockedBg;

  private GameObject ButtonSoundObject;

  public GameObject LockedDialog;
  public GameObject LockedDialogOkButton;

  private SceneSwitcher sceneSwitcher;

  // weapon management
  public WeaponsManagementArrayScript weaponsManagementArray;

  //dialog
  public NotEnoughDialog notEnoughDialog;

  private DialogButton unlockNowButton;
  private DialogButton unlockAllButton;
  public DialogButton primaryButton;
  public DialogButton secondaryButton;
  public DialogButton Buy_GoldButton;
  public DialogButton Buy_CashButton;
  public GameObject OrSprite;

  public float minX;

  public float maxX;
  /// <summary>
  /// Carousel rest position captured in Start; slot n is brought into view by moving to x =
  /// oldPosition.x - 2.4 * n.
  /// </summary>
  private Vector3 oldPosition;

  // categories
  public Transform AssaultRifleObject;

  public Transform SniperObject;
  public Transform ShotgunObject;

  private Transform selectedCategoryObject;
  [HideInInspector]public WeaponBehavior.WeaponTypeEnum SelectedCategory;
  private Transform[] SelectedWeaponArray;
  /// <summary>
  /// The weapon currently shown; purchase, assignment and the stats text all read it.
  /// </summary>
  private Transform PreviousWeapon;
  private float offsetX;

  // if tutorial
  public enum WeaponCategory
  {
    Rifle,
    Sniper,
    Shotgun
  }

  public GameObject[] TutorialButtons;

  // hittarr
  private RaycastHit[] hits;

  private float smoothTime;

  private float maxSpeed;

  /// <summary>
  /// Raises the enable event.
  /// </summary>
  private void OnEnable() {
    // On the first enable OnEnable runs before Start, PreviousWeapon is still null and this block
    // is skipped, leaving Start to subscribe. On later enables the screen is rebuilt and the back
    // and store handlers are re-added, which OnDisable removed.
    if (PreviousWeapon && sceneSwitcher.totalcash != null) {
      PreviousWeapon.gameObject.SetActive(false);
      Initialize();
      sceneSwitcher.RefreshCurrency();
      sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
      sceneSwitcher.StoreButton.TouchDown_Click_Event +=
          StoreButtonClickEventListener;
    }
  }

  private void OnDisable() {
    // Unsubscribing here keeps the next OnEnable from registering the same handlers twice.
    sceneSwitcher.Backbutton.TouchDown_Click_Event -= BackButton_ClickListener;
    sceneSwitcher.StoreButton.TouchDown_Click_Event -=
        StoreButtonClickEventListener;
  }

  /// <summary>
  /// Stores the button click event listener.
  /// </summary>
  /// <param name="sender">Sender.</param>
  public void StoreButtonClickEventListener(GameObject sender) {
    sceneSwitcher.LoadInAppGUI(sceneSwitcher.GetWeaponSelectionGUI());
    sceneSwitcher.GetInAppGUI().GetComponent<InAppSceneScript>().selectedScene =
        InAppSceneScript.SceneEnum.WeaponSelection;
  }

  /// <summary>
  /// Awake this instance.
  /// </summary>
  private void Awake() {
    sceneSwitcher = GameObject.Find("SceneSwitcher").GetComponent<SceneSwitcher>();
  }

  /// <summary>
  /// Start this instance.
  /// </summary>
  private void Start() {
    sceneSwitcher.Backbutton.TouchDown_Click_Event += BackButton_ClickListener;
    sceneSwitcher.StoreButton.TouchDown_Click_Event +=
        StoreButtonClickEventListener;
    notEnoughDialog = GameObject.Find("NotEnoughCashDialog").GetComponent<
            NotEnoughDialog>();
    notEnoughDialog.OkButton.TouchDown_Click_Event +=
        NotEnoughDialog_OkButton_ClickListener;
    notEnoughDialog.Hide();
    // Read before Initialize below, which uses it to set the lock state of every slot.
    unlockedLevels = PlayerPrefs.GetInt("unlockedlevels", 10);
    // Captured before Initialize, which snaps the carousel back to this position and tweens
    // relative to it.
    oldPosition = transform.localPosition;
    GameConstants.LEVEL_NO = 0;
    LevelLength = GameObject.Find("LevelLength").transform.parent.
                        gameObject;
    Initialize();
    TutorialButtons[0].SetActive(false);
    TutorialButtons[1].SetActive(false);
    TutorialButtons[2].SetActive(false);

    if (GameConstants.IS_TUTORIAL_ENABLED) {
      sceneSwitcher.Backbutton.SetActive(false);
      // Tutorial step 3 freezes dragging, hides the assign buttons, bobs a pointer over the
      // purchase area and marks the first sniper as not bought, so the player has to buy it; step
      // 4 does the same for the first assault rifle.
      if (GameConstants.TUTORIAL_TAG == 3) {
        GetComponent<BoxCollider>().enabled = false;
        primaryButton.SetActive(false);
        secondaryButton.gameObject.SetActive(false);
        TutorialButtons[1].SetActive(true);
        iTween.MoveTo(TutorialButtons[1], iTween.Hash(
          "y", TutorialButtons[1].transform.position.y - 0.2f,
          "speed",  0.6f,
          "easetype", iTween.EaseType.linear,
          "looptype", iTween.LoopType.pingPong,
          "ignoretimescale", true));
        PlayerPrefs.SetInt(weaponsManagementArray.GetSniperArray()[0].GetComponent<Weapon>().WeaponIndex + "unlocked", 0);
      } else if (GameConstants.TUTORIAL_TAG == 4) {
        GetComponent<BoxCollider>().enabled = false;
        primaryButton.gameObject.SetActive(false);
        secondaryButton.gameObject.SetActive(false);
        TutorialButtons[2].SetActive(true);
        iTween.MoveTo(TutorialButtons[2], iTween.Hash(
          "y", TutorialButtons[2].transform.position.y - 0.2f,
          "speed",  0.6f,
          "easetype", iTween.EaseType.linear,
          "looptype", iTween.LoopType.pingPong,
          "ignoretimescale", true));
        PlayerPrefs.SetInt(weaponsManagementArray.GetAssaultRifleArray()[0].GetComponent<Weapon>().WeaponIndex + "unlocked", 0);
      }
      PlayerPrefs.Save();

    } else {
      sceneSwitcher.Backbutton.SetActive(true);
      GetComponent<BoxCollider>().enabled = true;
    }

    // The assign and buy handlers are added only here, not in OnEnable, so they stay attached
    // across disable and enable.
    primaryButton.TouchDown_Click_Event += PrimaryButtonClickEvent;
    secondaryButton.TouchDown_Click_Event += SecondaryButtonClickEvent;
    Buy_CashButton.TouchDown_Click_Event += CashBuyButtonClickListener;
    Buy_GoldButton.TouchDown_Click_Event += GoldBuyButtonClickListener;
  }

  private IEnumerator Adjust(float time) {
    yield return new WaitForSeconds(time);
    if (weaponsManagementArray.GetPrimaryWeapon().WeaponType ==
        WeaponBehavior.WeaponTypeEnum.Sniper) {
      iTween.MoveTo(transform.gameObject, iTween.Hash(
              "x", oldPosition.x - 2f,
                       "speed", 8f,
                       "islocal", true,
                       "ignoretimescale", true));
    } else if (weaponsManagementArray.GetSecondaryWeapon().WeaponType ==
               WeaponBehavior.WeaponTypeEnum.Sniper) {
      iTween.MoveTo(transform.gameObject, iTween.Hash(
              "x", oldPosition.x,
                       "speed", 8f,
                       "islocal", true,
                       "ignoretimescale", true));
    }
  }

  /// <summary>
  /// Initialize this instance.
  /// </summary>
  public void Initialize() {
    /// Disable weapon camera when this screen opens
    GameConstants.isWeaponCameraMovementEnabled = false;
    // If SelectedCategory matches none of the three, selectedCategoryObject and
    // SelectedWeaponArray keep their values from an earlier call.
    if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.Sniper) {
      selectedCategoryObject = SniperObject;
      SelectedWeaponArray = weaponsManagementArray.GetSniperArray();
    } else if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.AssaultRifle) {
      selectedCategoryObject = AssaultRifleObject;
      SelectedWeaponArray = weaponsManagementArray.GetAssaultRifleArray();
    } else if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.Shotgun) {
      selectedCategoryObject = ShotgunObject;
      SelectedWeaponArray = weaponsManagementArray.GetShotgunArray();
    }
    selectedCategoryObject.gameObject.SetActive(true);
    offsetX = 0f;
    // Lays the slots out 2.4 units apart from x = 0, so child 3 sits at 7.2, and tags each with
    // its child index, which OnMouseUpEvent later passes to SetCategoryObjectPosition.
    for (int i = 0;
         i < selectedCategoryObject.childCount;
         i++) {
      var child = selectedCategoryObject.GetChild(i);
      child.localPosition = new Vector3(offsetX, child.localPosition.y,
                                        child.localPosition.z);
      if (child != null) {
        var levelCheckScript = child.gameObject.GetComponent<LevelCheck>();
        if (levelCheckScript == null) {
          levelCheckScript = child.gameObject.AddComponent<LevelCheck>();
        }
        levelCheckScript.tagging = i;
        if (i > unlockedLevels) {
          levelCheckScript.isLocked = true;
        } else {
          levelCheckScript.isLocked = false;
        }
      }
      offsetX += 2.4f;
    }
    transform.localPosition = oldPosition;

    // Default display is the first weapon of the category; the branches below replace it with an
    // assigned weapon of the same category where one exists.
    PreviousWeapon = SelectedWeaponArray[0];
    // With both slots assigned, both models are hidden and the one matching the category is shown;
    // if neither matches, the first weapon of the array stays.
    if (weaponsManagementArray.GetPrimaryWeapon() && weaponsManagementArray.GetSecondaryWeapon()) {
      weaponsManagementArray.GetPrimaryWeapon().gameObject.SetActive(false);
      weaponsManagementArray.GetSecondaryWeapon().gameObject.SetActive(false);
      if (weaponsManagementArray.GetPrimaryWeapon().WeaponType == SelectedCategory) {
        PreviousWeapon = weaponsManagementArray.GetPrimaryWeapon().transform;
      } else if (weaponsManagementArray.GetSecondaryWeapon().WeaponType ==
                 SelectedCategory) {
        PreviousWeapon = weaponsManagementArray.GetSecondaryWeapon().transform;
      }
      PreviousWeapon.gameObject.SetActive(true);
    } else {
      // With a slot empty, the first sniper and first rifle are hidden and the first weapon of the
      // chosen category is shown; for a shotgun the default from SelectedWeaponArray[0] is kept.
      weaponsManagementArray.GetSniperArray()[0].gameObject.SetActive(false);
      weaponsManagementArray.GetAssaultRifleArray()[0].gameObject.SetActive(false);
      if (!weaponsManagementArray.GetPrimaryWeapon()) {
        if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.Sniper) {
          PreviousWeapon = weaponsManagementArray.GetSniperArray()[0].transform;
        } else if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.AssaultRifle) {
          PreviousWeapon = weaponsManagementArray.GetAssaultRifleArray()[0].transform;
        }
      } else if (!weaponsManagementArray.GetSecondaryWeapon()) {
        if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.Sniper) {
          PreviousWeapon = weaponsManagementArray.GetSniperArray()[0].transform;
        } else if (SelectedCategory == WeaponBehavior.WeaponTypeEnum.AssaultRifle) {
          PreviousWeapon = weaponsManagementArray.GetAssaultRifleArray()[0].transform;
        }
        Debug.Log(PreviousWeapon.name + "  " +
                  PreviousWeapon.GetComponent<Weapon>().WeaponStatus);
      }
      PreviousWeapon.gameObject.SetActive(true);
    }
    CheckWeaponType(PreviousWeapon);
    SetWeaponSpecsText(PreviousWeapon.GetComponent<Weapon>());
    UpdateWeaponPrice(PreviousWeapon);
    // Any exception here, such as an index outside the children, is discarded. The hover sprite
    // and carousel then stay as they were.
    try {
      if (weaponsManagementArray.GetPrimaryWeapon() &&
          weaponsManagementArray.GetPrimaryWeapon().WeaponType ==
          SelectedCategory) {
        // The slot is the assigned weapon's offset from the first weapon of the array, e.g.
        // WeaponIndex 12 with a first index of 10 selects child 2 and moves the carousel to
        // oldPosition.x - 4.8.
        var index = weaponsManagementArray.GetPrimaryWeapon().WeaponIndex -
                    SelectedWeaponArray[0].GetComponent<Weapon>().WeaponIndex;
        SetHoverSprite(selectedCategoryObject.GetChild(index));
        SetCategoryObjectPosition(index);
      } else if (weaponsManagementArray.GetSecondaryWeapon() &&
                 weaponsManagementArray.GetSecondaryWeapon().WeaponType ==
                 SelectedCategory) {
        var index = weaponsManagementArray.GetSecondaryWeapon().WeaponIndex -
                    SelectedWeaponArray[0].GetComponent<Weapon>().WeaponIndex;
        SetHoverSprite(selectedCategoryObject.GetChild(index));
        SetCategoryObjectPosition(index);
      } else {
        SetHoverSprite(selectedCategoryObject.GetChild(0));
        SetCategoryObjectPosition(0);
      }
    } catch (System.Exception) {
    }
  }

  /// <summary>
  /// Nots the enough dialog ok button click listener.
  /// </summary>
  /// <param name="sender">Sender.</param>
  public void NotEnoughDialog_OkButton_ClickListener(GameObject sender) {
    // Closing the dialog also reopens slot selection, since OnMouseUpEvent returns early while the
    // dialog is active.
    sceneSwitcher.PlayButtonClickSound();
    notEnoughDialog.Hide();
  }

  /// <summary>
  /// Golds the buy button click listener.
  /// </summary>
  /// <param name="sender">Sender.</param>
  public void GoldBuyButtonClickListener(GameObject sender) {
    sceneSwitcher.PlayButtonClickSound();
    // Buys only if the balance covers the price, e.g. 50 gold against a price of 30 leaves 20 and
    // sets the weapon's unlocked flag to 1. UpdateWeaponPrice then hides the buy buttons and shows
    // the assign buttons.
    if ((PlayerPrefs.GetInt("totalgold", 0) -
         PreviousWeapon.GetComponent<Weapon>().Price_Gold) >= 0) {
      PlayerPrefs.SetInt(PreviousWeapon.gameObject. GetComponent<Weapon>().WeaponIndex +
                         "unlocked", 1);
      PlayerPrefs.SetInt("totalgold", PlayerPrefs.GetInt("totalgold", 0) -
                         PreviousWeapon.GetComponent<Weapon>().Price_Gold);
      PlayerPrefs.Save();
      UpdateWeaponPrice(PreviousWeapon);
    } else {
      notEnoughDialog.ShowNotEnoughGold();
    }
  }

  /// <summary>
  /// Cashs the buy button click listener.
  /// </summary>
  /// <param name="sender">Sender.</param>
  public void CashBuyButtonClickListener(GameObject sender) {
    sceneSwitcher.PlayButtonClickSound();
    if ((PlayerPrefs.GetInt("totalcash", 0) -
         PreviousWeapon.GetComponent<Weapon>().Price_Cash) >= 0) {
      PlayerPrefs.SetInt(PreviousWeapon.gameObject. GetComponent<Weapon>().WeaponIndex +
                         "unlocked", 1);
      PlayerPrefs.SetInt("totalcash", PlayerPrefs.GetInt("totalcash", 0) -
                         PreviousWeapon.GetComponent<Weapon>().Price_Cash);
      PlayerPrefs.Save();
      UpdateWeaponPrice(PreviousWeapon);
      // In the tutorial, the purchase also assigns the weapon at once, as primary at step 3 and as
      // secondary at step 4. It hides the assign buttons that UpdateWeaponPrice just showed,
      // restores the back button and points to it with a sliding tutorial marker.
      if (GameConstants.IS_TUTORIAL_ENABLED) {
        if (GameConstants.TUTORIAL_TAG == 3) {
          primaryButton.SetActive(false);
          secondaryButton.SetActive(false);
          sceneSwitcher.Backbutton.gameObject.SetActive(true);
          sceneSwitcher.Backbutton.SetActive(true);
          TutorialButtons[0].SetActive(true);
          TutorialButtons[1].gameObject.SetActive(false);
          PrimaryButtonClickEvent(primaryButton.gameObject);
          iTween.MoveTo(TutorialButtons[0], iTween.Hash(
            "x", TutorialButtons[0].transform.position.x - 0.1f,
            "speed", 0.2f,
            "looptype", iTween.LoopType.pingPong,
            "easetype", iTween.EaseType.linear));
        } else if (GameConstants.TUTORIAL_TAG == 4) {
          primaryButton.SetActive(false);
          secondaryButton.SetActive(false);
          sceneSwitcher.Backbutton.gameObject.SetActive(true);
          sceneSwitcher.Backbutton.SetActive(true);
          TutorialButtons[0].SetActive(true);
          TutorialButtons[2].gameObject.SetActive(false);
          SecondaryButtonClickEvent(null);
          iTween.MoveTo(TutorialButtons[0], iTween.Hash(
            "x", TutorialButtons[0].transform.position.x - 0.1f,
            "speed", 0.2f,
            "looptype", iTween.LoopType.pingPong,
            "easetype", iTween.EaseType.linear));
        }
      }

    } else {
      notEnoughDialog.ShowNotEnoughCash();
    }
  }

  /// <summary>
  /// Updates the weapon price.
  /// </summary>
  /// <param name="SelectedWeapon">Selected weapon.</param>
  public void UpdateWeaponPrice(Transform SelectedWeapon) {
    // Buy buttons are shown unless the price is zero or less or the weapon is already bought;
    // assign buttons are shown only when it is bought. For example, a locked weapon priced 500
    // cash and 0 gold shows only the cash button, with no Or sprite.
    sceneSwitcher.RefreshCurrency();
    // A weapon counts as bought only when its stored flag is exactly 1; a missing key reads as 0.
    bool isWeaponUnlocked =  PlayerPrefs.GetInt(SelectedWeapon.GetComponent<Weapon>().WeaponIndex +
                             "unlocked", 0) == 1;
    Buy_CashButton.transform.GetChild(0).GetComponent<TextMesh>().text =
        SelectedWeapon.GetComponent<Weapon>().Price_Cash + string.Empty;
    Buy_GoldButton.transform.GetChild(0).GetComponent<TextMesh>().text =
        SelectedWeapon.GetComponent<Weapon>().Price_Gold + string.Empty;
    Buy_CashButton.gameObject.SetActive(true);
    Buy_GoldButton.gameObject.SetActive(true);

    primaryButton.gameObject.SetActive(isWeaponUnlocked);
    secondaryButton.gameObject.SetActive(isWeaponUnlocked);
    if (SelectedWeapon.GetComponent<Weapon>().Price_Cash <= 0 || isWeaponUnlocked) {
      Buy_CashButton.gameObject.SetActive(false);
    }

    if (SelectedWeapon.GetComponent<Weapon>().Price_Gold <= 0 || isWeaponUnlocked) {
      Buy_GoldButton.gameObject.SetActive(false);
    }
    OrSprite.SetActive(Buy_CashButton.gameObject.activeSelf &&
                       Buy_GoldButton.gameObject.activeSelf);
  }

  /// <summary>
  /// Backs the button click listener.
  /// </summary>
  /// <param name="sender">Sender.</param>
  public void BackButton_ClickListener(GameObject sender) {
    // All models and all three carousels are hidden before leaving, so none stay visible on the
    // next screen.
    weaponsManagementArray.HideWeapons();
    sceneSwitcher.PlayButtonClickSound();
    SniperObject.gameObject.SetActive(false);
    AssaultRifleObject.gameObject.SetActive(false);
    ShotgunObject.gameObject.SetActive(false);
    if (GameConstants.IS_TUTORIAL_ENABLED) {
      TutorialButtons[0].SetActive(false);
      TutorialButtons[1].SetActive(false);
      TutorialButtons[2].SetActive(false);
      // Leaving during the tutorial moves the tutorial on, from step 3 to 5 and from step 4 to 13,
      // and goes to region selection instead of the main weapon menu.
      if (GameConstants.TUTORIAL_TAG == 3) {
        GameConstants.TUTORIAL_TAG = 5;
      }
      if (GameConstants.TUTORIAL_TAG == 4) {
        GameConstants.TUTORIAL_TAG = 13;
      }
      sceneSwitcher.LoadRegionSelectionGUI(
          sceneSwitcher.GetWeaponSelectionGUI());
    } else {
      sceneSwitcher.LoadWeaponSelectionMainGUI(
          sceneSwitcher.GetWeaponSelectionGUI());
    }
  }

  /// <summary>
  /// Primaries the button click event.
  /// </summary>
  /// <param name="sender">Sender.</param>
  public void PrimaryButtonClickEvent(GameObject sender) {
    sceneSwitcher.PlayButtonClickSound();
    // Assigns whatever weapon is on show; the assign buttons are visible only when it is bought,
    // apart from the tutorial purchase path that calls this directly.
    weaponsManagementArray.SetPrimaryWeapon(
       PreviousWeapon.GetComponent<Weapon>());
    primaryButton.Selected();
    secondaryButton.Normal();
  }

  /// <summary>
  /// The sender is not read, so the tutorial purchase path passes null.
  /// </summary>
  public void SecondaryButtonClickEvent(GameObject sender) {
    sceneSwitcher.PlayButtonClickSound();
    weaponsManagementArray.SetSecondaryWeapon(
       PreviousWeapon.GetComponent<Weapon>());
    primaryButton.Normal();
    secondaryButton.Selected();
  }

  /// <summary>
  /// Highlights the button matching the weapon's stored role; a weapon with neither role leaves
  /// both buttons in their normal state.
  /// </summary>
  public void CheckWeaponType(Transform weapon_) {
    if (weapon_.GetComponent<Weapon>().WeaponStatus ==
        Weapon.WeaponPrimarySecondaryStatus.Primary) {
      primaryButton.Selected();
      secondaryButton.Normal();
    } else if (weapon_.GetComponent<Weapon>().WeaponStatus ==
               Weapon.WeaponPrimarySecondaryStatus.Secondary) {
      secondaryButton.Selected();
      primaryButton.Normal();
    } else {
      primaryButton.Normal();
      secondaryButton.Normal();
    }
  }

  /// <summary>
  /// Raises the mouse down event.
  /// </summary>
  private void OnMouseDown() {
    // Samples the carousel position and the pointer each time it is called; OnMouseDrag calls it
    // after every move, so each drag frame is measured from the previous one.
    scanPos = transform.localPosition;
    screenPoint = cam.WorldToScreenPoint(
        scanPos);
    offset = scanPos - cam.ScreenToWorldPoint(new Vector3(
                 Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    oldPoint = Input.mousePosition.x;
  }

  /// <summary>
  /// Raises the mouse drag event.
  /// </summary>
  private void OnMouseDrag() {
    Vector3 newScreenSpace = new Vector3(
        Input.mousePosition.x, Input.mousePosition.y,
        screenPoint.z);
    // The 1.3 pixel threshold is checked per frame against the last sample, so any frame moving at
    // least that far marks the gesture as a drag.
    if (Mathf.Abs(Input.mousePosition.x - oldPoint) >= 1.3f) {
      disableSelection = true;
    }
    Vector3 newPosition = cam.ScreenToWorldPoint(newScreenSpace) + offset;
    // Only x follows the pointer and it is held within local -137 to -126.5; since the next sample
    // starts from the clamped position, dragging back past a limit responds at once.
    transform.localPosition = new Vector3(Mathf.Clamp(newPosition.x, -137f,
                                          -126.5f), transform.localPosition.y, transform.localPosition.z);
    OnMouseDown();
  }

  /// <summary>
  /// Update this instance.
  /// </summary>
  private void Update() {
    // Outside the tutorial, Escape acts like the back button.
    if (Input.GetKeyUp(KeyCode.Escape) && !GameConstants.IS_TUTORIAL_ENABLED) {
      BackButton_ClickListener(null);
    }
    if (Input.GetMouseButtonUp(0) && !GameConstants.IS_TUTORIAL_ENABLED) {
      // The carousel's own collider is switched off for the raycast so only the slot colliders can
      // be hit, then switched back on so dragging keeps working.
      GetComponent<BoxCollider>().enabled = false;
      OnMouseUpEvent();
      GetComponent<BoxCollider>().enabled = true;
    }
  }

  /// <summary>
  /// Raises the mouse up event event.
  /// </summary>
  private void OnMouseUpEvent() {
    // Taps are ignored while the not-enough-currency dialog is open.
    if (notEnoughDialog.gameObject.activeSelf) {
      return;
    }

    Ray ray = cam.ScreenPointToRay(Input.mousePosition);
    oldPoint = Input.mousePosition.x;
    hits = Physics.RaycastAll(ray);

    for (int i = 0;
         i < hits.Length;
         i++) {
      RaycastHit hit = hits[i];
      // Only colliders tagged "Level" count, and only when the press was not a drag. If the ray
      // hits several such slots, each is handled in turn and the last one processed stays
      // selected.
      if (hit.collider != null && hit.collider.tag == "Level" &&
          !disableSelection) {
        sceneSwitcher.PlayButtonClickSound();

        // A locked slot still plays the click sound but changes nothing.
        if (hit.collider.GetComponent<LevelCheck>().isLocked) {
          Debug.Log("Level is Locked ");
        } else {
          int selectedLevelTag = hit.collider.GetComponent<LevelCheck>().tagging;
          SetCategoryObjectPosition(selectedLevelTag);
          SetHoverSprite(hit.collider.transform);
        }
      }
    }
    // Cleared after every release so the next tap can select again.
    disableSelection = false;
  }

  public void SetCategoryObjectPosition(int selectedTag) {
    // Moves the carousel left by 2.4 per slot so the chosen slot sits where slot 0 was at rest,
    // e.g. tag 3 targets oldPosition.x - 7.2. The tween ignores time scale, so it still runs while
    // the game is paused.
    iTween.MoveTo(transform.gameObject, iTween.Hash(
            "x", oldPosition.x - (2.4f * selectedTag),
                     "speed", 8f,
                     "islocal", true,
                     "ignoretimescale", true));

    if (PreviousWeapon != null) {
      PreviousWeapon.gameObject.SetActive(false);
    }
    // The slot tag doubles as the index into SelectedWeaponArray, so child order and array order
    // must match; the stats, button states and prices are then refreshed from the new weapon.
    SelectedWeaponArray[selectedTag].gameObject.SetActive(true);
    PreviousWeapon = SelectedWeaponArray[selectedTag];
    SetWeaponSpecsText(PreviousWeapon.GetComponent<Weapon>());
    CheckWeaponType(PreviousWeapon);
    UpdateWeaponPrice(PreviousWeapon);
  }

  private void SetHoverSprite(Transform obj) {
    // Both sprites are parented to the chosen slot so they move with the carousel; the hover
    // sprite sits at the slot's centre and the tick at a fixed offset from it.
    HoverSprite.transform.parent = obj;
    HoverSprite.transform.localPosition = Vector3.zero;
    SelectedWeaponTickSprite.transform.parent = obj;
    SelectedWeaponTickSprite.transform.localPosition = new Vector3(
        -0.78f,
        0.16f,
        0f);
  }

  /// <summary>
  /// Sets the info text.
  /// </summary>
  private void SetWeaponSpecsText(Weapon weapon) {
    // Shows the weapon's default stats as plain text, each converted by concatenation with an
    // empty string.
    text_damage.text = weapon.DefaultDamage + string.Empty;
    text_accuracy.text = weapon.DefaultAccuracy + string.Empty;
    text_zoom.text = weapon.DefaultZoom + string.Empty;
    text_clipsize.text = weapon.DefaultClipSize + string.Empty;
  }
}

/*
 * Builds the main menu scene in code. It makes a weapon showroom at y -48 with its own camera,
 * weapon data with prices and upgrade tables, a scene switcher bar and seven screens, each wired
 * to the shared switcher, showroom camera, look-at point or weapons manager as it needs. The
 * loadout, upgrade screen and manager point at the same three weapon groups, while the shop has
 * its own carousel of item boxes. The screens are built active, and all but the loadout are
 * deactivated at the end.
 */
using UnityEngine;
using static SceneKit;

/// <summary>
/// The "MainMenu" scene: the weapons and their manager, the scene switcher with the top bar, then the
/// screens; the loadout shows first and the other screens start inactive.
/// </summary>
public static class MainMenuScene
{
	public static void Build ()
	{
		Obj("buttonsoundobject", null).AddComponent<AudioSource>();
		Camera cam = Tagged("MainCamera", "MainCamera", null, 0, 0, -10).AddComponent<Camera>();
		// WHC sits level with the weapons at y -48, 10 back in z like the main camera, and gets
		// depth 1.
		Camera whc = Obj("WHC", null, 0, -48, -10).AddComponent<Camera>();
		whc.depth = 1;
		Transform lookAt = Obj("WeaponLookAt", null, 0, -48).transform;

		GameObject weapons = Obj("Weapons", null, 0, -48);
		Transform snipers = Obj("Snipers", weapons).transform;
		// The arguments after the name are index, cash, gold, damage, accuracy, zoom and clip
		// size, with indices 0 to 7 across all groups. Sniper1 is marked Primary and Rifle1
		// Secondary.
		Gun(snipers, "Sniper1", 0, 1000, 10, 40, 60, 4, 5).WeaponStatus = Weapon.WeaponPrimarySecondaryStatus.Primary;
		Gun(snipers, "Sniper2", 1, 2500, 25, 55, 70, 6, 5);
		Gun(snipers, "Sniper3", 2, 0, 50, 70, 80, 8, 7);
		Transform rifles = Obj("Rifles", weapons).transform;
		Gun(rifles, "Rifle1", 3, 800, 8, 25, 45, 2, 30).WeaponStatus = Weapon.WeaponPrimarySecondaryStatus.Secondary;
		Gun(rifles, "Rifle2", 4, 1800, 18, 32, 50, 2, 30);
		Gun(rifles, "Rifle3", 5, 3200, 0, 38, 55, 3, 40);
		Transform shotguns = Obj("Shotguns", weapons).transform;
		Gun(shotguns, "Shotgun1", 6, 1200, 12, 60, 30, 1, 6);
		Gun(shotguns, "Shotgun2", 7, 0, 40, 75, 35, 1, 8);

		WeaponsManagementArrayScript manager = Obj("WeaponsManager", null).AddComponent<WeaponsManagementArrayScript>();
		manager.SniperWeaponObject = snipers;
		manager.RifleWeaponObject = rifles;
		manager.ShotgunWeaponObject = shotguns;

		GameObject bar = Obj("SceneSwitcher", null);
		SceneSwitcher switcher = bar.AddComponent<SceneSwitcher>();
		// Back and Store sit at the top corners (x -3.4 and 3.4, y 2), with the cash and gold
		// texts between them.
		switcher.Backbutton = Button("Backbutton", bar, -3.4f, 2);
		switcher.StoreButton = Button("StoreButton", bar, 3.4f, 2);
		switcher.totalcash = Text("Cash", bar, 1, 2);
		switcher.totalgold = Text("Gold", bar, 2.2f, 2);

		GameObject loadoutScreen = Obj("Loadout", null);
		WeaponSelectionMainGUI loadout = loadoutScreen.AddComponent<WeaponSelectionMainGUI>();
		loadout.SniperObject = snipers;
		loadout.AssaultRifleObject = rifles;
		loadout.ShotgunObject = shotguns;
		// Stats returns damage, accuracy, zoom and clip size in that order, so indices 0 to 3 map
		// as assigned.
		TextMesh[] stats = Stats(loadoutScreen, false);
		loadout.text_damage = stats[0];
		loadout.text_accuracy = stats[1];
		loadout.text_zoom = stats[2];
		loadout.text_clipsize = stats[3];
		// The switch button is 1.2 by 0.6 and sits at the centre of its own panel object at (-2.8,
		// 0.6).
		loadout.SwitchWeaponbutton = Button("SwitchWeaponbutton", Obj("SwitchWeaponPanel", loadoutScreen, -2.8f, 0.6f), 0, 0, 1.2f, 0.6f);
		loadout.WeaponsButton = Button("WeaponsButton", loadoutScreen, -1.2f, -2);
		SpriteOn(Obj("Highlight", loadout.WeaponsButton.gameObject));
		loadout.UpgradeButton = Button("UpgradeButton", loadoutScreen, 0, -2);
		loadout.NextButton = Button("NextButton", loadoutScreen, 3.2f, -2);
		loadout.SniperSprite = Blank("SniperSprite");
		loadout.AssaultRifleSprite = Blank("AssaultRifleSprite");
		loadout.ShotgunSprite = Blank("ShotgunSprite");
		loadout.sceneSwitcher = switcher;
		loadout.WHC = whc;
		loadout.WHCLookAtTarget = lookAt;
		loadout.WeaponsManager = manager;
		// Each pointer sits 0.5 above the button it names: NextPointer above NextButton and
		// WeaponsPointer above WeaponsButton, both at y -2.
		loadout.TutorialButtons = new[] { Pointer("NextPointer", loadoutScreen, 3.2f, -1.5f), Pointer("WeaponsPointer", loadoutScreen, -1.2f, -1.5f) };

		GameObject typesScreen = Obj("WeaponTypes", null);
		WeaponTypeSelectionGUI types = typesScreen.AddComponent<WeaponTypeSelectionGUI>();
		types.SniperButton = Button("SniperButton", typesScreen, -2.4f, 0, 1.6f, 1.2f);
		types.AssaultRifleButton = Button("AssaultRifleButton", typesScreen, 0, 0, 1.6f, 1.2f);
		types.ShotgunButton = Button("ShotgunButton", typesScreen, 2.4f, 0, 1.6f, 1.2f);
		// Nothing shows or hears the shotgun button: it stays hidden.
		types.ShotgunButton.SetActive(false);
		types.sceneSwitcher = switcher;
		// The pointers are placed at y 0.9, just above the top edge (0.6) of the 1.2-tall buttons.
		types.TutorialButtons = new[] { Pointer("SniperPointer", typesScreen, -2.4f, 0.9f), Pointer("RiflePointer", typesScreen, 0, 0.9f) };

		GameObject shopScreen = Obj("Shop", null);
		// Rail at x 131 and Carousel at -131 under it cancel out, leaving the carousel at x 0, y
		// 0.5.
		GameObject carousel = Obj("Carousel", Obj("Rail", shopScreen, 131, 0), -131, 0.5f);
		carousel.AddComponent<BoxCollider>().size = new Vector3(8, 1.4f, 0.1f);
		WeaponSelection shop = carousel.AddComponent<WeaponSelection>();
		// The shop gets the inactive category transforms built by Items, not the weapon groups the
		// other screens use.
		shop.SniperObject = Items(carousel, "Sniper", 3);
		shop.AssaultRifleObject = Items(carousel, "Rifle", 3);
		shop.ShotgunObject = Items(carousel, "Shotgun", 2);
		stats = Stats(shopScreen, false);
		shop.text_damage = stats[0];
		shop.text_accuracy = stats[1];
		shop.text_zoom = stats[2];
		shop.text_clipsize = stats[3];
		shop.HoverSprite = Pointer("HoverSprite", shopScreen, 0, 0.5f);
		shop.SelectedWeaponTickSprite = Pointer("SelectedWeaponTickSprite", shopScreen, 0, 0.5f);
		SpriteOn(Obj("LevelLength", Obj("LevelBar", shopScreen, 0, -0.4f)));
		shop.Buy_CashButton = Priced("Buy_CashButton", shopScreen, 1, -1.2f);
		shop.OrSprite = Pointer("OrSprite", shopScreen, 1.8f, -1.2f);
		shop.Buy_GoldButton = Priced("Buy_GoldButton", shopScreen, 2.6f, -1.2f);
		shop.primaryButton = Button("PrimaryButton", shopScreen, 1, -2);
		shop.secondaryButton = Button("SecondaryButton", shopScreen, 2.6f, -2);
		// There are three pointers: one at the Back button's x, and one each for buying a sniper
		// and a rifle, both 0.5 above Buy_CashButton.
		shop.TutorialButtons = new[] { Pointer("BackPointer", shopScreen, -3.4f, 1.5f), Pointer("BuySniperPointer", shopScreen, 1, -0.7f), Pointer("BuyRiflePointer", shopScreen, 1, -0.7f) };
		shop.cam = cam;
		shop.WHC = whc;
		shop.WHCLookAtTarget = lookAt;
		shop.weaponsManagementArray = manager;
		NotEnoughCash(shopScreen);
		// The types screen is given this shop instance as its category target.
		types.weaponSelectionCategory = shop;

		GameObject upgradeScreen = Obj("Upgrade", null);
		WeaponUpgradeGUI upgrade = upgradeScreen.AddComponent<WeaponUpgradeGUI>();
		upgrade.SniperObject = snipers;
		upgrade.AssaultRifleObject = rifles;
		upgrade.ShotgunObject = shotguns;
		stats = Stats(upgradeScreen, true);
		upgrade.text_damage = stats[0];
		upgrade.text_accuracy = stats[1];
		upgrade.text_zoom = stats[2];
		upgrade.text_clipsize = stats[3];
		// The five part buttons form a column at x -3, from y 1.2 down to -1.2 in steps of 0.6.
		// selectionHover starts at (-3, 1.2), over AmmoButton.
		upgrade.AmmoButton = Part("AmmoButton", upgradeScreen, 1.2f);
		upgrade.BarrelButton = Part("BarrelButton", upgradeScreen, 0.6f);
		upgrade.MuzzleButton = Part("MuzzleButton", upgradeScreen, 0);
		upgrade.StockButton = Part("StockButton", upgradeScreen, -0.6f);
		upgrade.SightsButton = Part("SightsButton", upgradeScreen, -1.2f);
		upgrade.selectionHover = Pointer("SelectionHover", upgradeScreen, -3, 1.2f).transform;
		upgrade.BuyWithCashButton = Priced("BuyWithCashButton", upgradeScreen, 1, -1.8f);
		upgrade.OrSprite = Pointer("OrSprite", upgradeScreen, 1.8f, -1.8f);
		upgrade.BuyWithGoldButton = Priced("BuyWithGoldButton", upgradeScreen, 2.6f, -1.8f);
		// CenterPrice sits at the OrSprite's position, midway between the cash and gold buttons.
		upgrade.centerPricePosition = Obj("CenterPrice", upgradeScreen, 1.8f, -1.8f);
		upgrade.starsSpriteArray = new Sprite[6];
		for (int i = 0; i < 6; i++) {
			upgrade.starsSpriteArray[i] = Blank("Stars" + i);
		}
		upgrade.sceneSwitcher = switcher;
		upgrade.WHC = whc;
		upgrade.WHCLookAtTarget = lookAt;
		upgrade.WeaponsManager = manager;
		NotEnoughCash(upgradeScreen);

		GameObject regionScreen = Obj("Regions", null);
		RegionSelectionScript region = regionScreen.AddComponent<RegionSelectionScript>();
		region.sceneSwitcher = switcher;
		region.MissionButtons = new DialogButton[GameConstants.TOTAL_KILLZONE_MISSIONS];
		for (int i = 0; i < region.MissionButtons.Length; i++) {
			// Five buttons per row, 1.2 apart from x -2.4, with rows 0.8 apart from y 1.2; integer
			// division picks the row. For i = 7: column 2 gives x 0 and row 1 gives y 0.4, and the
			// button is named Mission8.
			region.MissionButtons[i] = Button("Mission" + (i + 1), regionScreen, -2.4f + 1.2f * (i % 5), 1.2f - 0.8f * (i / 5), 1, 0.6f);
		}

		GameObject storeScreen = Obj("Store", null);
		storeScreen.AddComponent<InAppSceneScript>().sceneSwitcher = switcher;

		GameObject menuScreen = Obj("MainMenuScreen", null);
		Text("Title", menuScreen, 0, 1.5f, "Main menu");
		GameObject exit = Obj("ExitDialog", menuScreen);
		Text("Question", exit, 0, 0.5f, "Exit the game?");
		ExitDialogManager exitManager = exit.AddComponent<ExitDialogManager>();
		exitManager.btn_exitYes = Button("YesButton", exit, -0.8f, -0.5f);
		exitManager.btn_exitNo = Button("NoButton", exit, 0.8f, -0.5f);
		// The exit dialog starts hidden. The upgrade-required dialog is left active but lives
		// under the same menu screen, which is hidden at the end.
		exit.SetActive(false);
		MainMenuGUI menu = menuScreen.AddComponent<MainMenuGUI>();
		menu.sceneSwitcher = switcher;
		menu.PlayButton = Button("PlayButton", menuScreen, 0, -1.8f);
		menu.ExitDialog = exit;
		GameObject required = Obj("UpgradeRequiredDialog", menuScreen);
		WeaponUpgradeRequiredDialog requiredDialog = required.AddComponent<WeaponUpgradeRequiredDialog>();
		requiredDialog.DismissButton = Button("DismissButton", required, 1.6f, 0.8f, 0.4f, 0.4f);
		requiredDialog.ContinueButton = Button("ContinueButton", required, -0.8f, -0.6f);
		requiredDialog.UpgradeNowButton = Button("UpgradeNowButton", required, 0.8f, -0.6f);
		requiredDialog.text = Text("Text", required, 0, 0.4f);
		// All four brief sprites sit at the dialog's centre.
		requiredDialog.BriefTextSpriteArray = new[] {
			Pointer("DamageBrief", required, 0, 0).transform, Pointer("AccuracyBrief", required, 0, 0).transform,
			Pointer("ClipsizeBrief", required, 0, 0).transform, Pointer("ZoomBrief", required, 0, 0).transform
		};

		switcher.WeaponSelectionMainScreen = loadoutScreen;
		switcher.WeaponTypeSelectionScreen = typesScreen;
		switcher.WeaponSelectionScreen = shopScreen;
		switcher.WeaponUpgradeScreen = upgradeScreen;
		switcher.RegionSelectionScreen = regionScreen;
		switcher.InAppScreen = storeScreen;
		switcher.MainMenuScreen = menuScreen;
		// Deactivation comes after all screens and fields exist, and the loadout is the only
		// screen left active.
		foreach (GameObject screen in new[] { typesScreen, shopScreen, upgradeScreen, regionScreen, storeScreen, menuScreen }) {
			screen.SetActive(false);
		}
	}

	/// <summary>
	/// A weapon with its price, stats and five upgrade levels per part: each part raises one or two stats a
	/// step a level (a zero gain leaves that stat as it is).
	/// </summary>
	static Weapon Gun (Transform group, string name, int index, int cash, int gold, float damage, float accuracy, float zoom, float clipSize)
	{
		GameObject go = Obj(name, group.gameObject);
		SpriteOn(go);
		Weapon weapon = go.AddComponent<Weapon>();
		weapon.WeaponIndex = index;
		// The type comes from the group's name: "Snipers" gives Sniper, "Rifles" AssaultRifle, and
		// any other name Shotgun.
		weapon.WeaponType = group.name == "Snipers" ? WeaponBehavior.WeaponTypeEnum.Sniper :
			group.name == "Rifles" ? WeaponBehavior.WeaponTypeEnum.AssaultRifle : WeaponBehavior.WeaponTypeEnum.Shotgun;
		weapon.Price_Cash = cash;
		weapon.Price_Gold = gold;
		weapon.DefaultDamage = damage;
		weapon.DefaultAccuracy = accuracy;
		weapon.DefaultZoom = zoom;
		weapon.DefaultClipSize = clipSize;
		// The Default fields are set first because Levels reads them. Per level, ammo adds a fifth
		// of the clip, barrel a tenth of the damage, muzzle a tenth of the accuracy, stock a
		// twentieth of each, and sights one zoom step. For Sniper1 (damage 40), the barrel levels
		// are 44, 48, 52, 56 and 60.
		weapon.AmmoButtonAttribs = Levels(weapon, 0, 0, 0, clipSize / 5);
		weapon.BarrelButtonAttribs = Levels(weapon, damage / 10, 0, 0, 0);
		weapon.MuzzleButtonAttribs = Levels(weapon, 0, accuracy / 10, 0, 0);
		weapon.StockButtonAttribs = Levels(weapon, damage / 20, accuracy / 20, 0, 0);
		weapon.SightsButtonAttribs = Levels(weapon, 0, 0, 1, 0);
		// Prices(200, 2) gives 200, 400, 600, 800 and 1000 cash with 2 to 10 gold; a zero base
		// gives zero at every level.
		weapon.AmmoUpgradePrices = Prices(200, 2);
		weapon.BarrelUpgradePrices = Prices(400, 4);
		weapon.MuzzleUpgradePrices = Prices(300, 0);
		weapon.StockUpgradePrices = Prices(0, 3);
		weapon.SightsUpgradePrices = Prices(500, 5);
		return weapon;
	}

	/// <summary>
	/// Each of the five levels is the default plus the gain times the level number, counting from
	/// 1. A field whose gain is zero or negative is stored as 0 at every level. For Sniper1's stock
	/// (gains 2 and 3), damage runs 42 to 50, accuracy 63 to 75, and zoom and clip size are 0.
	/// </summary>
	static Weapon.Attributes[] Levels (Weapon weapon, float damage, float accuracy, float zoom, float clipSize)
	{
		Weapon.Attributes[] levels = new Weapon.Attributes[5];
		for (int i = 0; i < levels.Length; i++) {
			levels[i] = new Weapon.Attributes {
				Damage = damage > 0 ? weapon.DefaultDamage + damage * (i + 1) : 0,
				Accuracy = accuracy > 0 ? weapon.DefaultAccuracy + accuracy * (i + 1) : 0,
				Zoom = zoom > 0 ? weapon.DefaultZoom + zoom * (i + 1) : 0,
				ClipSize = clipSize > 0 ? weapon.DefaultClipSize + clipSize * (i + 1) : 0
			};
		}
		return levels;
	}

	static Weapon.UpgradePriceClass[] Prices (int cash, int gold)
	{
		Weapon.UpgradePriceClass[] prices = new Weapon.UpgradePriceClass[5];
		for (int i = 0; i < prices.Length; i++) {
			prices[i] = new Weapon.UpgradePriceClass { Cash = cash * (i + 1), Gold = gold * (i + 1) };
		}
		return prices;
	}

	/// <summary>
	/// A shop category object (inactive until chosen) holding one item a weapon: a box tagged "Level".
	/// </summary>
	static Transform Items (GameObject carousel, string kind, int count)
	{
		GameObject category = Obj(kind + "Items", carousel);
		for (int i = 0; i < count; i++) {
			// Items are tagged "Level" and spaced 2.4 apart along x from 0, with names counting
			// from 1, e.g. SniperItem1 to SniperItem3.
			GameObject item = Tagged(kind + "Item" + (i + 1), "Level", category, 2.4f * i);
			SpriteOn(item);
			item.AddComponent<BoxCollider>().size = new Vector3(2, 1.2f, 0.1f);
		}
		category.SetActive(false);
		return category.transform;
	}

	/// <summary>
	/// The four stat texts; on the upgrade screen each holds a child text for the gain of the chosen part.
	/// </summary>
	static TextMesh[] Stats (GameObject screen, bool gains)
	{
		string[] names = { "Damage", "Accuracy", "Zoom", "ClipSize" };
		TextMesh[] texts = new TextMesh[names.Length];
		for (int i = 0; i < names.Length; i++) {
			// The upgrade screen puts the stats at x 2.4, each with a Gain text 0.8 to its right;
			// other screens use x -3. Rows run 1.2, 0.9, 0.6, 0.3.
			texts[i] = Text(names[i], screen, gains ? 2.4f : -3, 1.2f - 0.3f * i);
			if (gains) {
				Text("Gain", texts[i].gameObject, 0.8f, 0);
			}
		}
		return texts;
	}

	static GameObject Pointer (string name, GameObject parent, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y);
		SpriteOn(go);
		return go;
	}

	static DialogButton Priced (string name, GameObject screen, float x, float y)
	{
		DialogButton button = Button(name, screen, x, y);
		Text("Price", button.gameObject, 0, 0);
		return button;
	}

	static DialogButton Part (string name, GameObject screen, float y)
	{
		DialogButton button = Button(name, screen, -3, y, 1.2f, 0.5f);
		SpriteOn(Obj("Stars", button.gameObject));
		return button;
	}

	static void NotEnoughCash (GameObject screen)
	{
		GameObject go = Pointer("NotEnoughCashDialog", screen, 0, -0.6f);
		NotEnoughDialog dialog = go.AddComponent<NotEnoughDialog>();
		// Both captions share one spot, 0.3 above the dialog's centre.
		dialog.CashCaptian = Text("CashCaptian", go, 0, 0.3f, "Not enough cash").transform;
		dialog.GoldCaptial = Text("GoldCaptial", go, 0, 0.3f, "Not enough gold").transform;
		dialog.OkButton = Button("OkButton", go, 0, -0.8f);
	}
}

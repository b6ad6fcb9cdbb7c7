/*
 * Tests the loadout screen of the main menu. Stats reads the damage, accuracy, zoom and clip-size
 * texts, and Sprite reads the switch button's sprite name. The switch toggles between the sniper
 * primary and the rifle secondary unless the secondary's status preference is None. Buttons open
 * their screens, and Back or Escape returns. In the tutorial only the weapons button and its
 * pointer stay.
 */
using UnityEngine;
using Xunit;
using static TestKit;

public class WeaponSelectionMainGUITests
{
	public WeaponSelectionMainGUITests ()
	{
		Fresh();
	}

	static string[] Stats ()
	{
		return new[] { Text("Loadout/Damage"), Text("Loadout/Accuracy"), Text("Loadout/Zoom"), Text("Loadout/ClipSize") };
	}

	static string Sprite ()
	{
		return Find("SwitchWeaponbutton").GetComponent<SpriteRenderer>().sprite.name;
	}

	[Fact]
	public void SwitchTogglesThePrimaryAndSecondary ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		// The sniper shows first. One switch shows the rifle's stats and sprite, and a second
		// switch brings the sniper back.
		Assert.Equal(new[] { "40", "60", "4", "5" }, Stats());
		Tap("SwitchWeaponbutton");
		Assert.Equal(new[] { "25", "45", "2", "30" }, Stats());
		Assert.True(Shown("Rifle1") && !Shown("Sniper1"));
		Assert.Equal("AssaultRifleSprite", Sprite());
		Tap("SwitchWeaponbutton");
		Assert.Equal("40", Text("Loadout/Damage"));
		Assert.True(Shown("Sniper1") && !Shown("Rifle1"));
		Assert.Equal("SniperSprite", Sprite());
	}

	[Fact]
	public void WithNoSecondarySwitchKeepsThePrimaryAndUpgradeOpens ()
	{
		ReturningProfile(0, 0);
		// Setting 3status to None leaves no secondary, so the switch keeps the sniper.
		PlayerPrefs.SetInt("3status", (int)Weapon.WeaponPrimarySecondaryStatus.None);
		Load("MainMenu");
		Tap("SwitchWeaponbutton");
		Assert.True(Shown("Sniper1") && !Shown("Rifle1"));
		Assert.Equal("40", Text("Loadout/Damage"));
		Tap("UpgradeButton");
		Assert.True(Shown("Upgrade") && !Shown("Loadout"));
	}

	[Fact]
	public void ButtonsLeadToTheirScreensAndBackOrEscapeToTheMainMenu ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		// Each route opens one screen from the loadout, and Back returns to the loadout. A final
		// Back from the loadout goes to the main menu screen, as does Escape after a reload.
		foreach (string[] route in new[] { new[] { "WeaponsButton", "WeaponTypes" }, new[] { "UpgradeButton", "Upgrade" }, new[] { "NextButton", "Regions" }, new[] { "StoreButton", "Store" } }) {
			Tap(route[0]);
			Assert.True(Shown(route[1]) && !Shown("Loadout"), route[0]);
			Tap("Backbutton");
			Assert.True(Shown("Loadout") && !Shown(route[1]), route[0]);
		}
		Tap("Backbutton");
		Assert.True(Shown("MainMenuScreen") && !Shown("Loadout"));
		Load("MainMenu");
		Host.ReleaseKey(KeyCode.Escape);
		Assert.True(Shown("MainMenuScreen") && !Shown("Loadout"));
	}

	[Fact]
	public void TutorialLeavesOnlyWeaponsWithAHint ()
	{
		// No returning profile is set, so the tutorial is on. Escape leaves the store for the
		// loadout, and a second Escape keeps the loadout with only the weapons button and its
		// pointer.
		Load("MainMenu");
		Tap("StoreButton");
		Tap("Backbutton");
		Tap("StoreButton");
		Host.ReleaseKey(KeyCode.Escape);
		Assert.True(Shown("Loadout") && !Shown("Store"));
		Host.ReleaseKey(KeyCode.Escape);
		Assert.True(Shown("Loadout") && Shown("WeaponsButton") && Shown("WeaponsPointer"));
		Assert.False(Shown("UpgradeButton") || Shown("NextButton") || Shown("SwitchWeaponbutton") || Shown("Backbutton") || Shown("NextPointer"));
	}
}

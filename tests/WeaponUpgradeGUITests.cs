/*
 * Drives the upgrade screen reached from MainMenu's UpgradeButton and checks part prices, stat
 * gains, star sprites, buying with cash or gold, the not-enough dialog, the fully upgraded state
 * with its gold bar reward count and zero-price parts. It also checks that upgrades, slots and
 * ownership persist after loading GamePlay and returning. Stars reads a part's progress from its
 * sprite name, and Prices returns the cash price, then the gold price.
 */
using UnityEngine;
using Xunit;
using static TestKit;

public class WeaponUpgradeGUITests
{
	public WeaponUpgradeGUITests ()
	{
		Fresh();
	}

	static string Stars (string part)
	{
		return Find(part + "/Stars").GetComponent<SpriteRenderer>().sprite.name;
	}

	static string[] Prices ()
	{
		return new[] { Text("BuyWithCashButton/Price"), Text("BuyWithGoldButton/Price") };
	}

	[Fact]
	public void PartsShowPriceAndGainAndBuyingRaisesLevelStarsAndStats ()
	{
		// Ammo is selected on entry at 200 cash or 2 gold, and Barrel costs 400 or 4 for 44
		// damage. Paying cash takes 1000 to 600, and the next level doubles to 800 or 8. Paying 8
		// gold then leaves 2 and raises damage to 48.
		ReturningProfile(1000, 10);
		Load("MainMenu");
		Tap("UpgradeButton");
		Assert.Equal(new[] { "200", "2" }, Prices());
		Assert.Equal("6", Text("Upgrade/ClipSize/Gain"));
		Assert.False(Shown("Upgrade/Damage/Gain"));
		Tap("BarrelButton");
		Assert.Equal(new[] { "400", "4" }, Prices());
		Assert.Equal("44", Text("Upgrade/Damage/Gain"));
		Tap("BuyWithCashButton");
		Assert.Equal("600", Text("SceneSwitcher/Cash"));
		Assert.Equal("44", Text("Upgrade/Damage"));
		Assert.Equal("Stars1", Stars("BarrelButton"));
		Assert.Equal(new[] { "800", "8" }, Prices());
		Tap("BuyWithGoldButton");
		Assert.Equal("2", Text("SceneSwitcher/Gold"));
		Assert.Equal("48", Text("Upgrade/Damage"));
		Assert.Equal("Stars2", Stars("BarrelButton"));
	}

	[Fact]
	public void FullyUpgradingASniperOrRifleHidesTheBuyButtonsAndSetsTheReward ()
	{
		ReturningProfile(50000, 100);
		Load("MainMenu");
		// The empty entry upgrades the current weapon, and the second pass taps SwitchWeaponbutton
		// first. The reward count is reset before each pass, so the assert of 5 covers only that
		// weapon's five parts.
		foreach (string switches in new[] { "", "SwitchWeaponbutton" }) {
			GameConstants.GOLD_BAR_REWARD_COUNT = 0;
			if (switches != "") {
				Tap(switches);
			}
			Tap("UpgradeButton");
			foreach (string part in new[] { "AmmoButton", "BarrelButton", "MuzzleButton", "StockButton", "SightsButton" }) {
				Tap(part);
				for (int i = 0; i < 5; i++) {
					// A part with a zero cash price hides the cash button, so gold is used
					// instead. Five buys take each part to Stars5, after which both buy buttons
					// are hidden.
					Tap(Shown("BuyWithCashButton") ? "BuyWithCashButton" : "BuyWithGoldButton");
				}
				Assert.False(Shown("BuyWithCashButton") || Shown("BuyWithGoldButton"), part);
				Assert.Equal("Stars5", Stars(part));
			}
			Assert.Equal(5, GameConstants.GOLD_BAR_REWARD_COUNT);
			Tap("Backbutton");
		}
	}

	[Fact]
	public void TooLittleShowsTheDialogWithItsCaptionAndOkHidesIt ()
	{
		// 199 cash and 1 gold are one short of Ammo's 200 and 2, so both buys must fail, and the
		// clip size and stars stay at 5 and Stars0.
		ReturningProfile(199, 1);
		Load("MainMenu");
		Tap("UpgradeButton");
		foreach (string[] buy in new[] { new[] { "BuyWithCashButton", "CashCaptian", "GoldCaptial" }, new[] { "BuyWithGoldButton", "GoldCaptial", "CashCaptian" } }) {
			Tap(buy[0]);
			Assert.True(Shown(buy[1]) && !Shown(buy[2]), buy[0]);
			Tap("Upgrade/NotEnoughCashDialog/OkButton");
			Assert.False(Shown("NotEnoughCashDialog"));
		}
		Assert.Equal("5", Text("Upgrade/ClipSize"));
		Assert.Equal("Stars0", Stars("AmmoButton"));
	}

	[Fact]
	public void UpgradesSlotsAndOwnershipOutlastAMission ()
	{
		// 3000 cash covers the 2500 sniper and the 200 Ammo level. The shop lists Sniper2's clip
		// size as 5, so the 6 read after GamePlay reflects the kept Ammo upgrade.
		ReturningProfile(3000, 0);
		Load("MainMenu");
		Tap("WeaponsButton");
		Tap("SniperButton");
		Tap("SniperItem2");
		Tap("Buy_CashButton");
		Tap("PrimaryButton");
		Tap("Backbutton");
		Tap("UpgradeButton");
		Tap("BuyWithCashButton");
		Tap("Backbutton");
		Tap("NextButton");
		Tap("Mission1");
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Load("MainMenu");
		Assert.Equal(new[] { "55", "6" }, new[] { Text("Loadout/Damage"), Text("Loadout/ClipSize") });
		Tap("UpgradeButton");
		Assert.Equal("Stars1", Stars("AmmoButton"));
		Tap("Backbutton");
		Tap("WeaponsButton");
		Tap("SniperButton");
		Assert.True(Shown("Sniper2") && Shown("PrimaryButton") && !Shown("Buy_CashButton"));
	}

	[Fact]
	public void AZeroPriceHidesItsBuyButtonAndTheOr ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		Tap("UpgradeButton");
		Assert.True(Shown("BuyWithCashButton") && Shown("BuyWithGoldButton") && Shown("Upgrade/OrSprite"));
		// Stock has a zero cash price and Muzzle a zero gold price, so each hides that buy button
		// and the or sprite.
		Tap("StockButton");
		Assert.True(Shown("BuyWithGoldButton") && !Shown("BuyWithCashButton") && !Shown("Upgrade/OrSprite"));
		Tap("MuzzleButton");
		Assert.True(Shown("BuyWithCashButton") && !Shown("BuyWithGoldButton") && !Shown("Upgrade/OrSprite"));
	}
}

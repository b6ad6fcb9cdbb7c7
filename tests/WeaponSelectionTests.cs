/*
 * Drives the main menu's weapon shop through taps and drags and checks what it shows and stores:
 * item stats and prices, carousel bounds, buying with cash or gold, the not-enough dialog, primary
 * and secondary slot assignment, zero-price buttons and the tutorial steps. xUnit builds a new
 * instance per test, so each test starts from Fresh(), seeds a profile with ReturningProfile and
 * PlayerPrefs, then enters a category through OpenShop. Ownership is read straight from
 * PlayerPrefs rather than from the UI.
 */
using UnityEngine;
using Xunit;
using static TestKit;

public class WeaponSelectionTests
{
	public WeaponSelectionTests ()
	{
		Fresh();
	}

	/// <summary>
	/// Loads MainMenu and taps WeaponsButton, then the category button named by type, such as
	/// SniperButton; the shop tests enter the shop this way.
	/// </summary>
	static void OpenShop (string type)
	{
		Load("MainMenu");
		Tap("WeaponsButton");
		Tap(type);
	}

	/// <summary>
	/// Ownership is the PlayerPrefs key made of the weapon index plus the suffix unlocked, stored
	/// as 1; Owned(1) reads 1unlocked, which the tests pair with SniperItem2.
	/// </summary>
	static bool Owned (int index)
	{
		return PlayerPrefs.GetInt(index + "unlocked") == 1;
	}

	static WeaponsManagementArrayScript Manager ()
	{
		return Find("WeaponsManager").GetComponent<WeaponsManagementArrayScript>();
	}

	[Fact]
	public void TappingAnItemShowsItsWeaponStatsAndPriceUnlessLocked ()
	{
		ReturningProfile(0, 0);
		PlayerPrefs.SetInt("unlockedlevels", 1);
		OpenShop("SniperButton");
		// Selecting the second entry swaps the shown model from Sniper1 to Sniper2 and shows the
		// item's HoverSprite child.
		Tap("SniperItem2");
		Assert.True(Shown("Sniper2") && !Shown("Sniper1") && Shown("SniperItem2/HoverSprite"));
		Assert.Equal(new[] { "55", "70", "6", "5" }, new[] { Text("Shop/Damage"), Text("Shop/Accuracy"), Text("Shop/Zoom"), Text("Shop/ClipSize") });
		Assert.Equal("2500", Text("Buy_CashButton/Price"));
		Assert.Equal("25", Text("Buy_GoldButton/Price"));
		// SniperItem3 is locked under this profile, so the tap is expected to leave Sniper2 shown.
		Tap("SniperItem3");
		Assert.True(Shown("Sniper2") && !Shown("Sniper3"));
	}

	[Fact]
	public void DragMovesTheRowWithinItsBoundsAndItsReleasePicksNothing ()
	{
		ReturningProfile(0, 0);
		OpenShop("SniperButton");
		GameObject row = Find("Carousel");
		// Both drags overshoot, so the asserted x values are the row's ends. The damage text
		// staying at the first sniper's 40 shows that the release selected no item.
		Host.Drag(row, 900);
		Assert.Equal(-126.5f, row.transform.localPosition.x, 3);
		Assert.Equal("40", Text("Shop/Damage"));
		Host.Drag(row, -2000);
		Assert.Equal(-137f, row.transform.localPosition.x, 3);
	}

	[Fact]
	public void BuyingTakesTheExactPriceAndOwnsTheWeapon ()
	{
		// Cash 2500 equals SniperItem2's cash price, so a correct buy leaves exactly 0; the 50
		// gold is likewise spent to 0 on SniperItem3.
		ReturningProfile(2500, 50);
		OpenShop("SniperButton");
		Tap("SniperItem2");
		Tap("Buy_CashButton");
		Assert.Equal("0", Text("SceneSwitcher/Cash"));
		// Once the weapon is owned, the slot buttons replace both buy buttons and the or sprite.
		Assert.True(Owned(1) && Shown("PrimaryButton") && Shown("SecondaryButton"));
		Assert.False(Shown("Buy_CashButton") || Shown("Buy_GoldButton") || Shown("Shop/OrSprite"));
		Tap("SniperItem3");
		Tap("Buy_GoldButton");
		Assert.Equal("0", Text("SceneSwitcher/Gold"));
		Assert.True(Owned(2));
	}

	[Fact]
	public void TooLittleShowsTheDialogWithItsCaptionAndOkHidesIt ()
	{
		// 999 cash and 9 gold fall short of the default item's prices, so each buy must open the
		// dialog. The asserts after the loop show that nothing was deducted and that index 0 stays
		// unowned.
		ReturningProfile(999, 9);
		OpenShop("SniperButton");
		// Each row lists the buy button, the caption that must appear and the caption that must
		// stay hidden.
		foreach (string[] buy in new[] { new[] { "Buy_CashButton", "CashCaptian", "GoldCaptial" }, new[] { "Buy_GoldButton", "GoldCaptial", "CashCaptian" } }) {
			Tap(buy[0]);
			Assert.True(Shown(buy[1]) && !Shown(buy[2]), buy[0]);
			Tap("Shop/NotEnoughCashDialog/OkButton");
			Assert.False(Shown("NotEnoughCashDialog"));
		}
		Assert.Equal("999", Text("SceneSwitcher/Cash"));
		Assert.Equal("9", Text("SceneSwitcher/Gold"));
		Assert.False(Owned(0));
	}

	[Fact]
	public void PrimaryPutsTheWeaponInThatSlot ()
	{
		ReturningProfile(0, 0);
		// Marking index 1 as owned in PlayerPrefs skips the purchase and leads straight to the
		// slot buttons.
		PlayerPrefs.SetInt("1unlocked", 1);
		OpenShop("SniperButton");
		Tap("SniperItem2");
		Tap("PrimaryButton");
		Tap("Backbutton");
		Assert.Equal("55", Text("Loadout/Damage"));
		Assert.Equal(1, GameConstants.PW);
		// Sniper1 starts as primary, as the slot test shows, so assigning Sniper2 is expected to
		// leave Sniper1 with no status.
		Assert.Equal(Weapon.WeaponPrimarySecondaryStatus.None, Manager().GetSniperArray()[0].GetComponent<Weapon>().WeaponStatus);
	}

	[Fact]
	public void SlotChangesSwapOrClearInBothDirections ()
	{
		ReturningProfile(0, 0);
		PlayerPrefs.SetInt("1unlocked", 1);
		OpenShop("SniperButton");
		Tap("SniperItem2");
		WeaponsManagementArrayScript slots = Manager();
		// After Sniper2 is made secondary, the first assault rifle is expected to have no status.
		// The later taps move the two snipers between slots, and PW and SW flip between 1,0 and
		// 0,1.
		Tap("SecondaryButton");
		Assert.Equal(new[] { "Sniper1", "Sniper2" }, new[] { slots.GetPrimaryWeapon().name, slots.GetSecondaryWeapon().name });
		Assert.Equal(Weapon.WeaponPrimarySecondaryStatus.None, slots.GetAssaultRifleArray()[0].GetComponent<Weapon>().WeaponStatus);
		Tap("PrimaryButton");
		Assert.Equal(new[] { "Sniper2", "Sniper1" }, new[] { slots.GetPrimaryWeapon().name, slots.GetSecondaryWeapon().name });
		Assert.Equal(new[] { 1, 0 }, new[] { GameConstants.PW, GameConstants.SW });
		Tap("SecondaryButton");
		Assert.Equal(new[] { "Sniper1", "Sniper2" }, new[] { slots.GetPrimaryWeapon().name, slots.GetSecondaryWeapon().name });
		Assert.Equal(new[] { 0, 1 }, new[] { GameConstants.PW, GameConstants.SW });
	}

	[Fact]
	public void AZeroPriceHidesItsBuyButtonAndTheOr ()
	{
		ReturningProfile(0, 0);
		OpenShop("SniperButton");
		// With the first sniper selected, both prices are non-zero. SniperItem3 has a zero cash
		// price and RifleItem3 a zero gold price, so each hides that buy button and the or sprite.
		Assert.True(Shown("Buy_CashButton") && Shown("Buy_GoldButton") && Shown("Shop/OrSprite"));
		Tap("SniperItem3");
		Assert.True(Shown("Buy_GoldButton") && !Shown("Buy_CashButton") && !Shown("Shop/OrSprite"));
		// Back leaves the shop, so WeaponsButton is tapped again to reach the rifle category.
		Tap("Backbutton");
		Tap("WeaponsButton");
		Tap("AssaultRifleButton");
		Tap("RifleItem3");
		Assert.True(Shown("Buy_CashButton") && !Shown("Buy_GoldButton") && !Shown("Shop/OrSprite"));
	}

	[Fact]
	public void TutorialStepBuysAssignsAndBackLeadsToTheRegions ()
	{
		// Each row holds the starting tutorial tag, the category it opens, the weapon index the
		// cash buy must own and the tag expected at the end; tag 1 ends at 5 and tag 2 at 13.
		foreach (string[] step in new[] { new[] { "1", "SniperButton", "0", "5" }, new[] { "2", "AssaultRifleButton", "3", "13" } }) {
			// Fresh is called per row because the constructor resets only once for the whole loop.
			Fresh();
			GameConstants.TUTORIAL_TAG = int.Parse(step[0]);
			PlayerPrefs.SetInt("totalcash", 1000);
			OpenShop(step[1]);
			// During the tutorial the back and slot buttons are hidden, which leaves buying as the
			// only path.
			Assert.False(Shown("Backbutton") || Shown("PrimaryButton") || Shown("SecondaryButton"), step[1]);
			Tap("Buy_CashButton");
			Assert.True(Owned(int.Parse(step[2])) && Shown("BackPointer"), step[1]);
			Tap("Backbutton");
			Assert.True(Shown("Regions") && !Shown("Shop"), step[1]);
			// Releasing Escape after Back must not leave the Regions screen.
			Host.ReleaseKey(KeyCode.Escape);
			Assert.True(Shown("Regions"), step[1]);
			Assert.Equal(int.Parse(step[3]), GameConstants.TUTORIAL_TAG);
		}
	}
}

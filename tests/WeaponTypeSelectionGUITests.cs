/*
 * Checks the weapon-type picker reached from MainMenu's WeaponsButton. Outside the tutorial, both
 * categories open the shop and Back returns to Loadout. Tutorial tags limit the picker to one
 * button, and picking that button advances the tag.
 */
using Xunit;
using static TestKit;

public class WeaponTypeSelectionGUITests
{
	public WeaponTypeSelectionGUITests ()
	{
		Fresh();
	}

	[Fact]
	public void SniperAndRifleOpenTheShopOnThatCategoryAndBackReturns ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		Tap("WeaponsButton");
		Tap("Backbutton");
		Assert.True(Shown("Loadout") && !Shown("WeaponTypes"));
		// Each row is the category button, the item list it must show and the first item's damage.
		foreach (string[] pick in new[] { new[] { "SniperButton", "SniperItems", "40" }, new[] { "AssaultRifleButton", "RifleItems", "25" } }) {
			Tap("WeaponsButton");
			Tap(pick[0]);
			Assert.True(Shown(pick[1]) && !Shown("WeaponTypes"), pick[0]);
			Assert.Equal(pick[2], Text("Shop/Damage"));
			Tap("Backbutton");
		}
	}

	[Fact]
	public void TutorialShowsOnlyTheStepsButtonAndPickingItMovesTheStep ()
	{
		// Each row is the tutorial tag, the only category button shown, the one that must be
		// hidden and the tag expected after the pick.
		foreach (string[] step in new[] { new[] { "1", "SniperButton", "AssaultRifleButton", "3" }, new[] { "2", "AssaultRifleButton", "SniperButton", "4" } }) {
			Fresh();
			GameConstants.TUTORIAL_TAG = int.Parse(step[0]);
			Load("MainMenu");
			Tap("WeaponsButton");
			Assert.False(Shown(step[2]) || Shown("ShotgunButton") || Shown("Backbutton"), step[1]);
			Tap(step[1]);
			Assert.Equal(int.Parse(step[3]), GameConstants.TUTORIAL_TAG);
			Assert.True(Shown("Shop"));
		}
	}

	[Fact]
	public void TheTagMovesOnlyInTheTutorialStep ()
	{
		// Tag 5 is outside the picker's steps, so neither category button is expected.
		GameConstants.TUTORIAL_TAG = 5;
		Load("MainMenu");
		Tap("WeaponsButton");
		Assert.False(Shown("SniperButton") || Shown("AssaultRifleButton"));
		Fresh();
		GameConstants.TUTORIAL_TAG = 1;
		ReturningProfile(0, 0);
		Load("MainMenu");
		Tap("WeaponsButton");
		Tap("SniperButton");
		// With a returning profile, tag 1 is expected to stay put after the pick.
		Assert.Equal(1, GameConstants.TUTORIAL_TAG);
		// The tag is set by hand to show that Back leaves it unchanged.
		GameConstants.TUTORIAL_TAG = 3;
		Tap("Backbutton");
		Assert.Equal(3, GameConstants.TUTORIAL_TAG);
		Assert.True(Shown("Loadout"));
	}
}

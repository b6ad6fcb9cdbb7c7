/*
 * Walks the main menu. Back from the loadout goes to the main menu screen, where Escape or Back
 * opens the exit dialog and No closes it. Play returns to the loadout, Escape there goes back
 * without the dialog, and Yes requests a quit.
 */
using UnityEngine;
using Xunit;
using static TestKit;

public class MainMenuGUITests
{
	public MainMenuGUITests ()
	{
		Fresh();
	}

	[Fact]
	public void BackOrEscapeAsksToExitAndPlayReturnsToTheLoadout ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		Tap("Backbutton");
		Assert.True(Shown("MainMenuScreen") && !Shown("Loadout") && !Shown("StoreButton"));
		Host.ReleaseKey(KeyCode.Escape);
		Assert.True(Shown("ExitDialog"));
		Tap("NoButton");
		Assert.False(Shown("ExitDialog"));
		Tap("Backbutton");
		Assert.True(Shown("ExitDialog"));
		Tap("NoButton");
		Tap("PlayButton");
		Assert.True(Shown("Loadout") && Shown("StoreButton") && !Shown("MainMenuScreen"));
		Host.ReleaseKey(KeyCode.Escape);
		Assert.True(Shown("MainMenuScreen") && !Shown("ExitDialog"));
		Tap("Backbutton");
		Tap("YesButton");
		Assert.True(Host.QuitRequested);
	}
}

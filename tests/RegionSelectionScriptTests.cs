/*
 * From the loadout, Next opens the regions and Escape returns. Tapping Mission7 sets LEVEL_NO to 7
 * and loads gameplay with its objective, Kill 4 armed men.
 */
using UnityEngine;
using Xunit;
using static TestKit;

public class RegionSelectionScriptTests
{
	public RegionSelectionScriptTests ()
	{
		Fresh();
	}

	[Fact]
	public void EscapeGoesBackAndAMissionButtonStartsThatMissionWithItsObjective ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		Tap("NextButton");
		Host.ReleaseKey(KeyCode.Escape);
		Assert.True(Shown("Loadout") && !Shown("Regions"));
		Tap("NextButton");
		Tap("Mission7");
		Assert.Equal(7, GameConstants.LEVEL_NO);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal("Kill 4 armed men", Text("ObjectiveText"));
	}
}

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
	public void AMissionButtonStartsThatMissionWithItsObjective ()
	{
		ReturningProfile(0, 0);
		Load("MainMenu");
		Tap("NextButton");
		Tap("Mission7");
		Assert.Equal(7, GameConstants.LEVEL_NO);
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal("Kill 4 armed men", Text("ObjectiveText"));
	}
}

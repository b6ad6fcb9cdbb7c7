/*
 * Checks that loading the gameplay scene at level 3 sets the clock to 3 minutes 30 seconds and
 * keeps Soldier2 hidden, and that tapping Begin hides the begin screen and starts play with that
 * soldier walking.
 */
using UnityEngine;
using Xunit;

public class BeginScreenTests
{
	public BeginScreenTests ()
	{
		TestKit.Fresh();
	}

	[Fact]
	public void BeginStartsTheLevelWhoseSoldiersPatrolForTheMissionTime ()
	{
		GameConstants.LEVEL_NO = 3;
		TestKit.Load("GamePlay");
		Assert.Equal(3, GameConstants.mm);
		Assert.Equal(30, GameConstants.ss);
		Assert.False(TestKit.Shown("Soldier2"));

		TestKit.Tap("BeginButton");
		Host.Run(1);
		EnemySoldier soldier = TestKit.Find("Soldier2").GetComponent<EnemySoldier>();
		Assert.False(TestKit.Shown("BeginScreen"));
		Assert.True(GameConstants.isGameStarted);
		Assert.Equal(EnemySoldier.EnemyState.WalkIdle, soldier.enemyState);
		Assert.True(soldier.animation.IsPlaying("Walk"));
		// After one second of play the soldier is more than one unit from (10, 0, 60), which shows
		// it has moved.
		Assert.True(Vector3.Distance(new Vector3(10, 0, 60), soldier.transform.position) > 1);
	}
}

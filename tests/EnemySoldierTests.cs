/*
 * Exercises enemy soldiers in a started mission: the constructor loads the gameplay scene and taps
 * Begin, so the soldiers are already active in each test. Until steps frames while a condition is
 * false and fails the test if it still is not met after 1500 frames. The tests cover the alerted
 * soldier's sequence of hiding, firing and escaping, health-bar hits and death, pausing and
 * stopped areas, and how soldiers choose free spots.
 */
using System;
using UnityEngine;
using Xunit;

public class EnemySoldierTests
{
	public EnemySoldierTests ()
	{
		TestKit.Fresh();
		TestKit.Load("GamePlay");
		TestKit.Tap("BeginButton");
	}

	static EnemySoldier Soldier (string name) => TestKit.Find(name).GetComponent<EnemySoldier>();

	/// <summary>
	/// The condition is checked before each frame and once more after the loop, so a condition that
	/// is already true costs no frames.
	/// </summary>
	static void Until (Func<bool> done)
	{
		for (int i = 0; i < 1500 && !done(); i++) {
			Host.Frame();
		}
		Assert.True(done());
	}

	[Fact]
	public void AlertedSoldierHidesFiresAndEscapesEndingTheMission ()
	{
		EnemySoldier near = Soldier("Soldier1");
		GameObject flash = near.GetComponent<EnemyFireManager>().muzzleFlash;
		Transform health = TestKit.Find("UserHealthBar/Health").transform;
		// Only Soldier1 is alerted at the start.
		Assert.True(near.isAlerted);
		Assert.False(Soldier("Soldier2").isAlerted);

		Until(() => near.enemyState == EnemySoldier.EnemyState.RunAndHide);
		Assert.Contains(near.curSpot.gameObject, near.area.enemyHidingSpots);
		// While the player's damage flag is off, the muzzle flash appears but health stays at full
		// scale 1.
		Until(() => flash.activeSelf);
		Assert.Equal(1, health.localScale.x);

		// Turning damage on lets the soldier's fire shrink the health bar.
		TestKit.Find("newPlayer").GetComponent<MovementDecision>().isHealthDemageEnable = true;
		Until(() => near.enemyState == EnemySoldier.EnemyState.RunAndFire);
		Assert.Contains(near.curSpot.gameObject, near.area.enemyFiringSpots);
		Until(() => health.localScale.x < 1);

		// Left alone, the mission fails: the failed background shows, the soldier runs out and the
		// game is over.
		Until(() => TestKit.Shown("FailedBg"));
		Assert.Equal(EnemySoldier.EnemyState.RunOut, near.enemyState);
		Assert.True(GameConstants.isGameOver);
	}

	[Fact]
	public void HitsShrinkTheHealthBarAndTheLastOneKills ()
	{
		// Tutorial tag 12 is set so that the kill moves it to 13 and shows hint 4.
		GameConstants.IS_TUTORIAL_ENABLED = true;
		GameConstants.TUTORIAL_TAG = 12;
		EnemySoldier soldier = Soldier("Soldier2");
		Spot spot = soldier.curSpot;
		// One body hit of 1 halves the bar. A head hit of 1 then kills, hides the bar, frees the
		// spot, stops firing and plays Death.
		soldier.Hit(1);
		Assert.Equal(0.5f, soldier.HealthBar.GetChild(0).localScale.x);
		Assert.False(soldier.isDestroyed);

		soldier.HeadHit(1);
		Assert.True(soldier.isDestroyed);
		Assert.False(TestKit.Shown("Soldier2/HealthBar"));
		Assert.False(spot.IsOccupied());
		Assert.False(soldier.GetComponent<EnemyFireManager>().enabled);
		Assert.True(soldier.animation.IsPlaying("Death"));
		Assert.Equal(13, GameConstants.TUTORIAL_TAG);
		Assert.True(TestKit.Shown("TutorialHint4"));
	}

	[Fact]
	public void PauseSlowsResumeRestoresAndStoppedAreasFreeze ()
	{
		EnemySoldier soldier = Soldier("Soldier2");
		NavMeshAgent agent = soldier.GetComponent<NavMeshAgent>();
		// Pause slows the Walk animation to 0.1 and the agent to 0.2; Resume puts back 1 and 1.5.
		soldier.Pause();
		Assert.Equal(0.1f, soldier.animation["Walk"].speed);
		Assert.Equal(0.2f, agent.speed);
		soldier.Resume();
		Assert.Equal(1, soldier.animation["Walk"].speed);
		Assert.Equal(1.5f, agent.speed);

		// After StopAreas the soldier's area reports stopped, and over two seconds the soldier
		// does not move and Walk stops playing.
		TestKit.Find("Game").GetComponent<GameLevelManager>().StopAreas();
		Vector3 at = soldier.transform.position;
		Host.Run(2);
		Assert.True(soldier.area.isStopped());
		Assert.Equal(0, Vector3.Distance(at, soldier.transform.position));
		Assert.False(soldier.animation.IsPlaying("Walk"));
	}

	[Fact]
	public void SoldiersPickSpotsNeitherOccupiedNorTheirPrevious ()
	{
		EnemySoldier soldier = Soldier("Soldier2");
		Spot left = soldier.curSpot;
		Spot held = Soldier("Soldier1").curSpot;
		// Walk picks a spot that is neither the one it left nor the one Soldier1 holds. It frees
		// the old spot and leaves Soldier1's spot occupied.
		soldier.Walk();
		Assert.DoesNotContain(soldier.curSpot, new[] { left, held });
		Assert.False(left.IsOccupied());
		Assert.True(held.IsOccupied());

		soldier.RunAndHide();
		Spot hide = soldier.curSpot;
		// A second RunAndHide moves to a different hiding spot and frees the first one.
		soldier.RunAndHide();
		Assert.NotSame(hide, soldier.curSpot);
		Assert.False(hide.IsOccupied());

		GameObject[] firing = soldier.area.enemyFiringSpots;
		// With the first firing spot occupied, RunAndFire takes the second one.
		firing[0].GetComponent<Spot>().Occupy();
		soldier.RunAndFire();
		Assert.Same(firing[1].GetComponent<Spot>(), soldier.curSpot);
	}
}

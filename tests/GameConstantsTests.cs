/*
 * Checks the static game state in GameConstants. Reset clears the per-run values: the layer, the
 * game-over, paused, completed and alerted flags, the headshot count and the gold bar reward
 * count. Cash, gold, level and tutorial tag survive it. The tutorial counts as enabled until the
 * tutorialmode preference is -1.
 */
using UnityEngine;
using Xunit;

public class GameConstantsTests
{
	public GameConstantsTests ()
	{
		TestKit.Fresh();
	}

	[Fact]
	public void ResetClearsRunFlagsAndKeepsProgress ()
	{
		GameConstants.currentLayer = 2;
		GameConstants.isGameOver = true;
		GameConstants.isGamePaused = true;
		GameConstants.isMissionCompleted = true;
		GameConstants.TOTAL_HEADSHOTS = 3;
		GameConstants.isAlerted = true;
		GameConstants.GOLD_BAR_REWARD_COUNT = 5;
		GameConstants.TOTAL_CASH = 700;
		GameConstants.TOTAL_GOLD = 4;
		GameConstants.LEVEL_NO = 6;
		GameConstants.TUTORIAL_TAG = 13;

		GameConstants.Reset();

		Assert.Equal(0, GameConstants.currentLayer);
		Assert.False(GameConstants.isGameOver || GameConstants.isGamePaused || GameConstants.isMissionCompleted || GameConstants.isAlerted);
		Assert.Equal(0, GameConstants.TOTAL_HEADSHOTS);
		Assert.Equal(0, GameConstants.GOLD_BAR_REWARD_COUNT);
		Assert.Equal(700, GameConstants.TOTAL_CASH);
		Assert.Equal(4, GameConstants.TOTAL_GOLD);
		Assert.Equal(6, GameConstants.LEVEL_NO);
		Assert.Equal(13, GameConstants.TUTORIAL_TAG);
	}

	[Fact]
	public void TutorialIsOnUntilThePreferenceSaysMinusOne ()
	{
		// With fresh preferences the tutorial is on.
		Assert.True(GameConstants.isTutorialEnabled());
		PlayerPrefs.SetInt("tutorialmode", -1);
		Assert.False(GameConstants.isTutorialEnabled());
	}
}

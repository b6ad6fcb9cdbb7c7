/*
 * Tests PlayerGUI's pause, restart, mission complete and failure screens, time-up label, rate-us
 * prompt and gold reward in the gameplay scene. Gui looks up the Player anew on each use, so it
 * reaches the current one after a scene reload. Log swaps the console for a StringWriter while an
 * action runs, so ad, mail and URL calls can be checked by their printed lines. RateUsAfter calls
 * MissionComplete a given number of times and, after one more frame, reports whether the cloned
 * rate-us dialog shows.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PlayerGUITests
{
	public PlayerGUITests ()
	{
		TestKit.Fresh();
	}

	static PlayerGUI Gui => TestKit.Find("Player").GetComponent<PlayerGUI>();

	static string Log (Action act)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			act();
		} finally {
			Console.SetOut(console);
		}
		return log.ToString();
	}

	static bool RateUsAfter (int completions)
	{
		for (int i = 0; i < completions; i++) {
			Gui.MissionComplete();
		}
		Host.Frame();
		return TestKit.Shown("RateUsDialog(Clone)");
	}

	[Fact]
	public void PauseFreezesAndHidesControlsUntilResumeAndHomeGoesToTheMenu ()
	{
		GameConstants.LEVEL_NO = 2;
		TestKit.Load("GamePlay");
		Assert.Equal("Kill 2 armed men", TestKit.Text("ObjectiveText"));

		// Pause sets timeScale to 0 and hides the fire button until Resume. Home from the pause
		// dialog loads the main menu with timeScale back at 1.
		TestKit.Tap("PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(TestKit.Shown("PauseDialog"));
		Assert.False(TestKit.Shown("FireButton"));

		TestKit.Tap("ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.False(TestKit.Shown("PauseDialog"));
		Assert.True(TestKit.Shown("FireButton"));

		TestKit.Tap("PauseButton");
		TestKit.Tap("HomeButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsTheMissionAndNextGoesToTheMenu ()
	{
		TestKit.Load("GamePlay");
		TestKit.Tap("BeginButton");
		// Restart after completing level 1 shows the begin screen again with LEVEL_NO still 1.
		// Next loads the main menu with TUTORIAL_TAG at 2.
		Gui.MissionComplete();
		TestKit.Tap("RestartButton");
		Assert.True(TestKit.Shown("BeginScreen"));
		Assert.False(TestKit.Shown("GameOverDialog"));
		Assert.Equal(1, GameConstants.LEVEL_NO);

		Gui.MissionComplete();
		TestKit.Tap("NextButton");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(2, GameConstants.TUTORIAL_TAG);
	}

	[Fact]
	public void MissionCompletePaysSavesAndShowsSuccessWithAnAd ()
	{
		TestKit.ReturningProfile(1000, 0);
		GameConstants.LEVEL_NO = 2;
		TestKit.Load("GamePlay");
		PlayerGUI gui = Gui;
		// Worked case: objective cash 600 plus headshot 100 and bonus 50 gives 750 for the
		// mission, and the 1000 already saved plus 750 gives 1750 in totalcash.
		gui.headshotCashValue = 100;
		gui.otherBonusCashValue = 50;
		string log = Log(() => {
			gui.CalculateScoreOnGameComplete();
			gui.MissionComplete();
		});

		Assert.True(TestKit.Shown("SuccessBg"));
		Assert.False(TestKit.Shown("FailedBg"));
		Assert.Equal("Complete", gui.gameoverDialog.audio.clip.name);
		Assert.Equal("600", TestKit.Text("ObjectiveCashText"));
		Assert.Equal("750", TestKit.Text("TotalCashText"));
		Assert.Equal(1750, PlayerPrefs.GetInt("totalcash"));
		Assert.Contains("Ad: show", log);

		// With removeAds set to 1, a further MissionComplete prints no Ad: line.
		PlayerPrefs.SetInt("removeAds", 1);
		Assert.DoesNotContain("Ad:", Log(gui.MissionComplete));
	}

	[Fact]
	public void MissionFailedPaysFailureCashFreezesAndEndsTheSupportStreak ()
	{
		TestKit.ReturningProfile(1000, 0);
		// A support-zone mission failed during a streak of 2 resets 3_support_mission_in_a_row to
		// 0.
		PlayerPrefs.SetInt("3_support_mission_in_a_row", 2);
		GameConstants.SELECTED_MISSION_TYPE = GameConstants.MISSION_TYPE.SUPPORT_ZONE;
		TestKit.Load("GamePlay");
		PlayerGUI gui = Gui;
		gui.headshotCashValue = 100;
		gui.otherBonusCashValue = 50;
		// Failure shows the failed background without Next, plays Fail, pays 300 so the saved 1000
		// becomes 1300, and sets timeScale to 0.
		gui.MissionFailed();

		Assert.True(TestKit.Shown("FailedBg"));
		Assert.False(TestKit.Shown("SuccessBg") || TestKit.Shown("NextButton"));
		Assert.Equal("Fail", gui.gameoverDialog.audio.clip.name);
		Assert.Equal("300", TestKit.Text("TotalCashText"));
		Assert.Equal(1300, PlayerPrefs.GetInt("totalcash"));
		Assert.Equal(0, PlayerPrefs.GetInt("3_support_mission_in_a_row"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void TimeUpPunchesTheLabelThenShrinksItWithoutFreezing ()
	{
		TestKit.Load("GamePlay");
		GameOverDialog dialog = Gui.gameoverDialog;
		dialog.SetActive(true);
		// The time-up label is punched above 1.5 within half a second and shrunk to 0 by three
		// seconds, while timeScale stays 1.
		dialog.ShowLevelFailed(1);
		Transform label = TestKit.Find("TimeUpText").transform;

		Host.Run(0.5f);
		Assert.True(label.localScale.x > 1.5f);
		Host.Run(2.5f);
		Assert.Equal(0, label.localScale.x);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RateUsShowsOnEveryFourthCompletionUntilRated ()
	{
		TestKit.Load("GamePlay");
		// Three completions show nothing and the fourth shows the dialog. After Cancel or Rate
		// Later, four more completions bring it back. Once Rate Now is tapped, eight further
		// completions bring no dialog.
		Assert.False(RateUsAfter(3));
		Assert.True(RateUsAfter(1));
		TestKit.Tap("CancelButton");
		Assert.False(TestKit.Shown("RateUsDialog(Clone)"));

		Assert.True(RateUsAfter(4));
		Assert.Contains("sendEmail", Log(() => TestKit.Tap("RateLaterButton")));
		Assert.False(TestKit.Shown("RateUsDialog(Clone)"));

		Assert.True(RateUsAfter(4));
		Assert.Contains("OpenURL: market://", Log(() => TestKit.Tap("RateNowButton")));
		Assert.False(RateUsAfter(8));
	}

	[Fact]
	public void GoldComesOnlyPastFourSuccessesAndResetsTheCounter ()
	{
		TestKit.ReturningProfile(0, 2);
		TestKit.Load("GamePlay");
		// A success counter of 4 adds no gold to the 2 saved. A counter of 5 adds one, making 3,
		// and sets the counter back to 0.
		GameConstants.successCounter = 4;
		Gui.CalculateScoreOnGameComplete();
		Assert.Equal(2, PlayerPrefs.GetInt("totalgold"));

		GameConstants.successCounter = 5;
		Gui.CalculateScoreOnGameComplete();
		Assert.Equal(3, PlayerPrefs.GetInt("totalgold"));
		Assert.Equal(0, GameConstants.successCounter);
	}

	/// <summary>
	/// The missing kill counting marks the mission completed and moves LEVEL_NO on before MissionComplete.
	/// </summary>
	[Fact]
	public void RestartAfterACompletedMissionReplaysItAndTheLastOneHasNoNext ()
	{
		GameConstants.LEVEL_NO = 20;
		TestKit.Load("GamePlay");
		GameConstants.isMissionCompleted = true;
		GameConstants.LEVEL_NO = 21;
		Gui.MissionComplete();
		// At level 21 Next is hidden and Restart takes the x position of Next.
		Assert.False(TestKit.Shown("NextButton"));
		Assert.Equal(Gui.gameoverDialog.NextButton.transform.position.x, TestKit.Find("RestartButton").transform.position.x);

		// Restart after the completion replays level 20, one below the advanced LEVEL_NO, with the
		// objective Kill 9 armed men; Restart from the pause dialog also keeps 20.
		TestKit.Tap("RestartButton");
		Assert.Equal(20, GameConstants.LEVEL_NO);
		Assert.Equal("Kill 9 armed men", TestKit.Text("ObjectiveText"));
		TestKit.Tap("PauseButton");
		TestKit.Tap("RestartButton");
		Assert.Equal(20, GameConstants.LEVEL_NO);
	}
}

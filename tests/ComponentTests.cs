/*
 * Drives single game components through the engine host: menu dialogs, the objective, rate-us and
 * game-over dialogs, the timer, the scroller, the multi-resolution logo, the XML level log and the
 * mission objectives. Each test begins from TestKit.Fresh, so the host and GameConstants start
 * over. Objects under inactive parents are reached through Hidden, because TestKit.Find asserts
 * the object is active. Most checks then read visibility through TestKit.Shown and text through
 * TestKit.Text.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ComponentTests
{
	public ComponentTests ()
	{
		TestKit.Fresh();
	}

	/// <summary>
	/// Searches every object the host holds, active or not, and returns the T component of the
	/// first one with that name; TestKit.Find would fail here because it requires an active object.
	/// </summary>
	static T Hidden<T> (string name) where T : Component
	{
		return Host.Objects.First(g => g.name == name).GetComponent<T>();
	}

	/// <summary>
	/// A returning profile skips the tutorial, so the main menu opens on the loadout, and releasing
	/// Escape there moves to the main menu screen; one frame then runs.
	/// </summary>
	static void MenuScreen ()
	{
		TestKit.ReturningProfile(0, 0);
		TestKit.Load("MainMenu");
		Host.ReleaseKey(KeyCode.Escape);
		Host.Frame();
	}

	[Fact]
	public void ExitDialogYesQuitsAndNoHidesItForGood ()
	{
		MenuScreen();
		ExitDialogManager exit = Hidden<ExitDialogManager>("ExitDialog");
		exit.gameObject.SetActive(true);
		GameObject yes = TestKit.Find("ExitDialog/YesButton");
		TestKit.Tap("ExitDialog/NoButton");
		Assert.False(TestKit.Shown("ExitDialog"));
		// The Yes button was fetched while it was visible, since Find sees only active objects;
		// pressing it while the dialog is hidden must not request a quit.
		yes.SendMessage("OnMouseDown");
		Assert.False(Host.QuitRequested);
		exit.gameObject.SetActive(true);
		TestKit.Tap("ExitDialog/YesButton");
		Assert.True(Host.QuitRequested);
	}

	[Fact]
	public void WeaponUpgradeRequiredDialogShowsTheTypeAndPlacesUpgradeNow ()
	{
		MenuScreen();
		WeaponUpgradeRequiredDialog dialog = Hidden<WeaponUpgradeRequiredDialog>("UpgradeRequiredDialog");
		Assert.False(dialog.gameObject.activeSelf);
		Vector3 continueAt = dialog.ContinueButton.transform.localPosition, upgradeAt = dialog.UpgradeNowButton.transform.localPosition;

		// With the flag false, the Continue button hides and Upgrade Now moves to Continue's
		// place. The brief sprite at index 1 shows for Accuracy and the one at index 3 for Zoom,
		// one at a time.
		dialog.Show(WeaponUpgradeRequiredDialog.BriefTypeEnum.Accuracy, "Upgrade the muzzle", false);
		Assert.Equal(new[] { false, true, false, false }, dialog.BriefTextSpriteArray.Select(t => t.gameObject.activeInHierarchy));
		Assert.Equal("Upgrade the muzzle", TestKit.Text("UpgradeRequiredDialog/Text"));
		Assert.False(TestKit.Shown("ContinueButton"));
		Assert.Equal(continueAt, dialog.UpgradeNowButton.transform.localPosition);

		// With the flag true, Continue shows again at its own place and Upgrade Now goes back to
		// where it began.
		dialog.Show(WeaponUpgradeRequiredDialog.BriefTypeEnum.Zoom, "Upgrade the sights", true);
		Assert.Equal(new[] { false, false, false, true }, dialog.BriefTextSpriteArray.Select(t => t.gameObject.activeInHierarchy));
		Assert.Equal(continueAt, TestKit.Find("ContinueButton").transform.localPosition);
		Assert.Equal(upgradeAt, dialog.UpgradeNowButton.transform.localPosition);
	}

	[Fact]
	public void ObjectiveDialogSetsItsTextAndShows ()
	{
		TestKit.Load("GamePlay");
		ObjectiveDialog dialog = TestKit.Find("ObjectiveDialog").GetComponent<ObjectiveDialog>();
		// The dialog's CrossButton must be the DialogButton on its CrossButton child.
		Assert.Same(TestKit.Find("ObjectiveDialog/CrossButton").GetComponent<DialogButton>(), dialog.CrossButton);
		dialog.SetText("Kill them all");
		Assert.Equal("Kill them all", TestKit.Text("ObjectiveDialog/text_objective"));
		dialog.SetActive(false);
		Assert.False(TestKit.Shown("ObjectiveDialog"));
		dialog.SetActive(true);
		Assert.True(TestKit.Shown("ObjectiveDialog/text_objective"));
	}

	[Fact]
	public void RateUsDialogGrowsItsPartsInTurnAndCollapsesThem ()
	{
		TestKit.Load("GamePlay");
		RateUsDialog dialog = TestKit.Find("Player").GetComponent<PlayerGUI>().rateUsDialog;
		Transform bg = dialog.Background.transform, rateNow = dialog.RateUsButton.transform, rateLater = dialog.RateLaterButton.transform;
		dialog.SetActive(true);
		// One second in, the background and Rate Now have begun to grow but Rate Later is still at
		// zero, so the parts grow one after another.
		Host.Run(1.0f);
		Assert.True(bg.localScale.x > 0);
		Assert.True(rateNow.localScale.y > 0);
		Assert.Equal(0, rateLater.localScale.y);

		// Hiding puts the scales back to zero within one frame and leaves no iTween on any of the
		// three parts, so no unfinished grow tween keeps scaling them.
		dialog.SetActive(false);
		Host.Frame();
		Assert.Equal(0, bg.localScale.x);
		Assert.Equal(0, rateNow.localScale.y);
		Assert.Empty(new[] { bg, rateNow, rateLater }.SelectMany(t => t.gameObject.GetComponents<iTween>()));

		dialog.SetActive(true);
		// Three seconds are enough for every part to finish: the background reaches 1 on x and
		// each button reaches its own py value on y.
		Host.Run(3.0f);
		Assert.Equal(1, bg.localScale.x);
		Assert.Equal(dialog.RateUsButton.py, rateNow.localScale.y);
		Assert.Equal(dialog.RateLaterButton.py, rateLater.localScale.y);
	}

	[Fact]
	public void GameOverDialogDisableAndEnableItsButtons ()
	{
		TestKit.Load("GamePlay");
		GameOverDialog dialog = Hidden<GameOverDialog>("GameOverDialog");
		dialog.SetActive(true);
		string[] buttons = { "GameOverDialog/HomeButton", "GameOverDialog/RestartButton", "GameOverDialog/NextButton" };
		// This overload of DoesNotContain takes a predicate, so it passes only if Shown is false
		// for all three buttons.
		dialog.Disable();
		Assert.DoesNotContain(buttons, TestKit.Shown);
		dialog.Enable();
		Assert.All(buttons, b => Assert.True(TestKit.Shown(b)));
	}

	/// <summary>
	/// Runs Host.Frame once per step that fits in the given seconds, rounded, and counts the frames
	/// on which Toggle returned true.
	/// </summary>
	static int Toggles (Timer timer, float seconds)
	{
		int fired = 0;
		for (int i = 0; i < Math.Round(seconds / Host.Step); i++) {
			Host.Frame();
			fired += timer.Toggle() ? 1 : 0;
		}
		return fired;
	}

	[Fact]
	public void TimerCountsUnpausedTime ()
	{
		Timer timer = new GameObject("Timer").AddComponent<Timer>();
		// Five seconds pass before the timer starts, so time before StartTimer must not count.
		Host.Run(5);
		timer.SetTimeDuration(2);
		timer.StartTimer();
		// With a 2-second duration, 3.5 running seconds give one toggle, 5 paused seconds give
		// none, and 3 more running seconds give two. That leaves three toggles in all and an
		// elapsed time of 6.
		Assert.Equal(1, Toggles(timer, 3.5f));
		timer.pause();
		Assert.Equal(0, Toggles(timer, 5));
		timer.resume();
		Assert.Equal(2, Toggles(timer, 3));
		Assert.Equal(6, timer.GetElapsedTime());
		Assert.Equal(3, timer.GetToggleCount());

		// Starting again keeps the elapsed time. Decrement adds to it and Increment subtracts from
		// it, and a change of 100 either way stops the timer.
		timer.StartTimer();
		Assert.Equal(6, timer.GetElapsedTime());
		timer.Decrement(2);
		Assert.Equal(8, timer.GetElapsedTime());
		timer.Increment(3);
		Assert.Equal(5, timer.GetElapsedTime());
		timer.Increment(100);
		Assert.False(timer.isStarted);
		timer.StartTimer();
		timer.Decrement(100);
		Assert.False(timer.isStarted);
	}

	[Fact]
	public void ScrollerFollowsTheTouchAlongX ()
	{
		new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameObject scroller = new GameObject("Scroller");
		ScrollerTest test = scroller.AddComponent<ScrollerTest>();
		// direction is private, so it is read through reflection.
		FieldInfo direction = typeof(ScrollerTest).GetField("direction", BindingFlags.NonPublic | BindingFlags.Instance);
		Host.Frame();
		// A drag of 100 sets x to 1 and a drag of -50 brings it to 0.5, so 100 drag units move one
		// unit of x. The first drag also places y and z at -1.38 and 1.6, and direction follows
		// the sign of the drag.
		Host.Drag(scroller, 100);
		Assert.Equal(new Vector3(1, -1.38f, 1.6f), scroller.transform.position);
		Assert.Equal(1, direction.GetValue(test));
		Host.Drag(scroller, -50);
		Assert.Equal(0.5f, scroller.transform.position.x, 4);
		Assert.Equal(-1, direction.GetValue(test));
	}

	[Fact]
	public void MultiresolutionObjectScalesItsInset ()
	{
		// The screen size is set before loading, so the logo computes its inset from 1200 by 960.
		Screen.width = 1200;
		Screen.height = 960;
		TestKit.Load("GamePlay");
		Rect inset = TestKit.Find("MultiresolutionLogo").GetComponent<GUITexture>().pixelInset;
		Assert.Equal(new[] { 15f, 20f, 96f, 128f }, new[] { inset.x, inset.y, inset.width, inset.height });
	}

	[Fact]
	public void XMLParserLogsTheFirstSurvivalLevel ()
	{
		// Console output is captured only during the load and restored in finally, so a failing
		// load does not leave later tests writing into this StringWriter.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try {
			TestKit.Load("GamePlay");
		} finally {
			Console.SetOut(console);
		}
		string nl = Environment.NewLine;
		// The three values must be printed on consecutive lines in this order, and -240 must not
		// be printed at all.
		Assert.Contains("-5" + nl + "-180" + nl + "-500" + nl, log.ToString());
		Assert.DoesNotContain("-240", log.ToString());
	}

	[Fact]
	public void ObjectivesShowsTheCurrentMission ()
	{
		// Level 3 shows only its own mission group, with the passenger objective and values 1 and
		// 5; NextLevel hides that group.
		GameConstants.LEVEL_NO = 3;
		TestKit.Load("GamePlay");
		Objectives objectives = TestKit.Find("Objectives").GetComponent<Objectives>();
		Assert.True(TestKit.Shown("Objectives/MissionLevel3"));
		Assert.False(TestKit.Shown("Objectives/MissionLevel1"));
		Assert.StartsWith("Pick up the passenger \n\ntake the passenger to the shopping mall", objectives.GetObjectiveTitle());
		Assert.Equal(new[] { 1, 5 }, objectives.GetMissionValues());
		objectives.NextLevel();
		Assert.False(TestKit.Shown("Objectives/MissionLevel3"));
	}
}

/*
 * Holds game-wide state in static fields that scripts read and write directly, across scenes.
 * Reset clears only the per-mission flags and counters. isTutorialEnabled reads the tutorial
 * setting from PlayerPrefs.
 */
using System;
using UnityEngine;


//used to control game states like game is running. game is paused, game is in first layer..., etc
public static class GameConstants 
{
	public enum MISSION_TYPE{ KILL_ZONE = 0 , SUPPORT_ZONE = 1};


    public static MISSION_TYPE SELECTED_MISSION_TYPE;
    public static bool isGameOver;
    public static bool isGamePaused;
    public static bool isMissionCompleted;
    public static bool isGameStarted;
	public static bool isAdsEnabled;
	public static bool isWeaponCameraMovementEnabled;
	public static bool wasHeadShot;
    public static int currentLayer;
	public static bool IS_GAME_ALIVE;
	public static int TOTAL_HEADSHOTS;
	public static int mm;
	public static bool isAlerted;
	public static int TOTAL_CASH;
	public static int TOTAL_GOLD;
	public static int GOLD_BAR_REWARD_COUNT;
	public static int Action;
	public static int TOTAL_SOLDIERS_KILL;
	public static int TOTAL_POINTS;
	public static int WEAPON_POWER;
	public static int lastLevelIndex;
	public static int SELECTED_WEAPON_INDEX;
	/// <summary>
	/// Read by EnemySoldier: it disables Alert and allows random walking after arrival.
	/// </summary>
	public static bool IS_TUTORIAL_ENABLED;

    public static int currentObjectiveSuccessCash;
    public static int currentObjectiveFailureCash;


	public static int successCounter;

	public static int ss=20;
	public static int rank=1;
    /// <summary>
    /// One-based level number. GameLevelManager indexes timing tables with LEVEL_NO - 1, and
    /// GameOverDialog compares it with TOTAL_KILLZONE_MISSIONS.
    /// </summary>
    public static int LEVEL_NO=1;
	public static int PW=9;
	public static int SW=1;
	public static int TOTAL_KILLZONE_MISSIONS = 20;
	public static int TOTAL_SURVIVOR_MISSIONS = 3;
	public static bool isFireEnabled = true;
	public static string currentObjectiveText = "Kill 1 armed man";
	/// <summary>
	/// EnemySoldier moves this from 12 to 13 when an enemy dies during that step.
	/// </summary>
	public static int TUTORIAL_TAG = 1;

    public static int SelectedWeaponPoints = 1;
    public static int SelectedWeaponKillPower = 5;
    public static int selectedPrice = 200;


    public static string removeadsHashKey = "removeAds";

    /// <summary>
    /// Cash, gold, kill and point totals, LEVEL_NO and TUTORIAL_TAG are left unchanged.
    /// </summary>
    public static void Reset()
    {
        currentLayer = 0;
        isGameOver = false;
        isGamePaused = false;
        isMissionCompleted = false;

		TOTAL_HEADSHOTS = 0;
		isAlerted = false;

		GOLD_BAR_REWARD_COUNT = 0;
    }

	/// <summary>
	/// Returns true unless the stored value is exactly -1. A missing key reads as 0, so it counts
	/// as enabled. IS_TUTORIAL_ENABLED is not set here.
	/// </summary>
	public static bool isTutorialEnabled()
	{
		bool tutmode = true;

		int tutEnableCode = PlayerPrefs.GetInt("tutorialmode",0);
		if(tutEnableCode == -1)
		{
			tutmode =false;
		}
		

		return tutmode;
	}
}

/*
 * Holds per-level objective data indexed by GameConstants.LEVEL_NO: a title, an int sequence and a
 * child level object. Awake fills fifteen titles. Start collects the child transforms in order,
 * builds fifteen MissionLevels entries with their value arrays, and activates the child for the
 * current level. NextLevel only hides that child, and the getters read whatever LEVEL_NO currently
 * holds, so LEVEL_NO must stay below 15 and below the child count.
 */
using System;
using System.Collections;
using UnityEngine;

public class Objectives : MonoBehaviour
{
    public GameObject[] PickPoints;
    /// <summary>
    /// Fifteen entries, one per level, created in Start; GetMissionValues reads from them, so it
    /// needs Start to have run.
    /// </summary>
    private MissionLevels[] missionArray;
    /// <summary>
    /// Child transforms in hierarchy order; child i is the object shown for level i.
    /// </summary>
    public ArrayList levelsArray;
    /// <summary>
    /// Filled in Awake, which Unity runs before any Start, so titles are ready even to callers in
    /// other Start methods.
    /// </summary>
    private ArrayList objectiveTitles;

    private void Awake()
    {
        // The order of the Add calls fixes the index, so the first title belongs to level 0.
        this.objectiveTitles = new ArrayList();
        this.objectiveTitles.Add("Drive the vehicle to a certain destination.");
        this.objectiveTitles.Add("Pick up the passenger and drop the passenger to its \ndestination.");
        this.objectiveTitles.Add("Pick up the passenger refuel the taxi and drop\n\n the passenger to its destination.");
        this.objectiveTitles.Add("Pick up the passenger \n\ntake the passenger to the shopping mall.");
        this.objectiveTitles.Add("Pick up the passenger, refuel the vehicle,\n\n drive passenger to shopping mall.");

        this.objectiveTitles.Add("Pick up the passenger and drop the passenger to the\n\n shopping mall, re fuel the taxi.");
        this.objectiveTitles.Add("Pick up the passenger from the shopping mall,\n\n re fuel the vehicle and drop the passenger\n\nto its destination.");
        this.objectiveTitles.Add("Pick up the passenger take the passenger to the shopping mall,\n\n re fuel the vehicle and drop the passenger to its destination.");
        this.objectiveTitles.Add("Pick up the passenger and drop the passenger\nto its destination,\n\n re fuel the taxi and pick the second passenger from\n shopping mall and drop the passenger to its destination.");
        this.objectiveTitles.Add("Re fuel the taxi, pick the passenger and then drop \n\nthe passenger to its destination.");

        this.objectiveTitles.Add("Drive to the workshop for maintenance and then \n\npick the passenger and drop the passenger\nto its destination.");
        this.objectiveTitles.Add("Repair the taxi from workshop, re fuel the taxi,\n\npick the passenger and drop the passenger\nto its destination.");
        this.objectiveTitles.Add("Pick up the passenger and drop the passenger\nto the hospital.\n\nPick second passenger and take the passenger \nto the shopping mall.");
        this.objectiveTitles.Add("Pick up the passenger, re fuel the taxi and take \n the passenger to the shopping mall.\n\nTake the taxi to the workshop and then re fuel the \nvehicle.");
        this.objectiveTitles.Add("Pick up the passenger and drop the passenger to its \ndestination,\n\nre fuel the taxi and pick the second passenger and drop this \npassenger to the shopping mall, \n\npick up the third passenger drop this passenger\n to the hospital.");
    }

    private void Start()
    {
        this.levelsArray = new ArrayList();
        for (int i = 0; i < transform.childCount; i++)
        {
            this.levelsArray.Add(transform.GetChild(i));
        }

        // The size is fixed at 15 to match the title count, and each slot gets a new MissionLevels
        // so levelValues can be assigned below.
        this.missionArray = new MissionLevels[15];
        for (int j = 0; j < this.missionArray.Length; j++)
        {
            this.missionArray[j] = new MissionLevels();
        }

        try
        {
            // Arrays differ in length, from one value for level 0 to seven for level 14, and a
            // level may repeat values, as in 1, 2, 3, 1, 2 for level 8.
            this.missionArray[0].levelValues = new int[] { 1 };
            this.missionArray[1].levelValues = new int[] { 1, 2 };
            this.missionArray[2].levelValues = new int[] { 1, 3, 2 };
            this.missionArray[3].levelValues = new int[] { 1, 5 };
            this.missionArray[4].levelValues = new int[] { 1, 3, 5 };

            this.missionArray[5].levelValues = new int[] { 1, 5, 3 };
            this.missionArray[6].levelValues = new int[] { 1, 3, 2 };
            this.missionArray[7].levelValues = new int[] { 3, 1, 2 };
            this.missionArray[8].levelValues = new int[] { 1, 2, 3, 1, 2 };
            this.missionArray[9].levelValues = new int[] { 3, 1, 2 };

            this.missionArray[10].levelValues = new int[] { 4, 1, 2 };
            this.missionArray[11].levelValues = new int[] { 4, 3, 1, 2 };
            this.missionArray[12].levelValues = new int[] { 1, 6, 1, 5 };
            this.missionArray[13].levelValues = new int[] { 1, 3, 5, 4, 3 };
            this.missionArray[14].levelValues = new int[] { 1, 2, 3, 1, 5, 1, 6 };
        }
        catch (Exception exception)
        {
            // Any exception while filling the arrays is logged and swallowed, and Start still goes
            // on to activate the level.
            Debug.Log(exception.Message);
        }

        ((Transform)this.levelsArray[GameConstants.LEVEL_NO]).gameObject.SetActive(true);
    }

    /// <summary>
    /// Hides the current level's child but neither changes LEVEL_NO nor shows another level.
    /// </summary>
    public void NextLevel()
    {
        ((Transform)this.levelsArray[GameConstants.LEVEL_NO]).gameObject.SetActive(false);
    }

    /// <summary>
    /// ArrayList stores object, so the title is cast back to string; LEVEL_NO from 0 to 14 selects
    /// one.
    /// </summary>
    public string GetObjectiveTitle()
    {
        return (string)this.objectiveTitles[GameConstants.LEVEL_NO];
    }

    public int[] GetMissionValues()
    {
        return this.missionArray[GameConstants.LEVEL_NO].GetValues();
    }
}

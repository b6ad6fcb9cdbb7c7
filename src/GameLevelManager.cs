using UnityEngine;

public class GameLevelManager : MonoBehaviour {

    public GameObject LevelsObject;
    int[] Levels;
    GamePlay GamePlayComponent;
    SmoothMouseLook FPSCameraMouseComponent;

	// Use this for initialization
    void Start()
    {

        // Reset runs first so flags from the previous run do not leak into this level.
        GameConstants.Reset();
        
        GamePlayComponent = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlay>();
        FPSCameraMouseComponent = GameObject.FindGameObjectWithTag("FPSCamera").GetComponent<SmoothMouseLook>();

        // LEVEL_NO is 1-based, so level 1 reads entry 0. LEVEL_NO must not exceed the length of
        // the time tables.
        GameConstants.mm = RegionSelectionScript.GameTimeMinutes[GameConstants.LEVEL_NO - 1];
        GameConstants.ss = RegionSelectionScript.GameTimeSeconds[GameConstants.LEVEL_NO - 1];
       
        //All level objects are childs of game object and are disabled by default. Lets find all these level Object
        LevelsObject = transform.GetChild(0).gameObject;
	}

    public void StartGameLevels()
    {
        //Start First Level
        transform.GetChild(0).gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if (GamePlayComponent == null)
        {
            // Looks the component up again if the player object was replaced or not yet found.
            GamePlayComponent = GameObject.FindGameObjectWithTag("Player").GetComponent<GamePlay>();
        }
    }

    public void StopAreas()
    {
        GameObject[] areas = GameObject.FindGameObjectsWithTag("Area");
        for (int i = 0; i < areas.Length; i++)
        {
            areas[i].GetComponent<Area>().Stop();
        }
    }

    /// <summary>
    /// Forwards an enemy escape to the player's gameplay handler.
    /// </summary>
    public void EnemyEscapeCallback()
    {
        GamePlayComponent.PlayerEscapeCallback();
    }
}

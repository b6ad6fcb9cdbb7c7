using UnityEngine;

/// <summary>
/// Registers the two scenes with the engine stand-in; the GamePlay builder also registers the rate-us prefab.
/// </summary>
public static class Scenes
{
	public static void Register ()
	{
		Host.RegisterScene("MainMenu", MainMenuScene.Build);
		Host.RegisterScene("GamePlay", GamePlayScene.Build);
	}
}

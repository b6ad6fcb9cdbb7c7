using System;
using UnityEngine;

/// <summary>
/// The host's part of the engine: loads "MainMenu" (for a new profile, or with "returning" one past the
/// tutorial), then turns typed lines into touches, keys and frames.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register();
		// The code that ends the tutorial is not in this part of the game, so "returning" stands in for
		// a player who finished it: nothing else (no cash, no gold, no weapon) is given.
		if (args.Length > 0 && args[0] == "returning") {
			PlayerPrefs.SetInt("tutorialmode", -1);
		}
		Host.LoadScene("MainMenu");
		Host.Frame();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null) {
			if (!Commands.Run(line)) {
				break;
			}
		}
	}
}

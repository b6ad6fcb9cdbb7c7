using System;
using UnityEngine;

/// <summary>
/// The host's part of the engine: loads "MainMenu", then turns typed lines into touches, keys and frames.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.Register();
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

using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh engine and game state for each test, the example's scenes, and a returning profile set up by the test's own call.
/// </summary>
public static class TestKit
{
	static readonly FieldInfo[] constants = typeof(GameConstants).GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral).ToArray();
	static readonly object[] initial = Array.ConvertAll(constants, f => f.GetValue(null));

	public static void Fresh ()
	{
		Host.Reset();
		for (int i = 0; i < constants.Length; i++) {
			constants[i].SetValue(null, initial[i]);
		}
		Scenes.Register();
	}

	public static void Load (string scene)
	{
		Host.LoadScene(scene);
		Host.Frame();
	}

	/// <summary>
	/// Tutorial done, with cash and gold.
	/// </summary>
	public static void ReturningProfile (int cash, int gold)
	{
		PlayerPrefs.SetInt("tutorialmode", -1);
		PlayerPrefs.SetInt("totalcash", cash);
		PlayerPrefs.SetInt("totalgold", gold);
	}

	public static GameObject Find (string name)
	{
		GameObject go = Host.Find(name);
		Assert.True(go != null, "no active object " + name);
		return go;
	}

	public static void Tap (string name)
	{
		Host.Tap(Find(name));
	}

	public static bool Shown (string name)
	{
		return Host.Find(name) != null;
	}

	public static string Text (string name)
	{
		return Find(name).GetComponent<TextMesh>().text;
	}
}

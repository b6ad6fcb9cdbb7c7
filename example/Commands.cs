/*
 * Turns one typed line into an action on the hosted game. The first word picks the command, and
 * the remaining words are looked up as object names or parsed as numbers and message arguments;
 * load, send and show step a frame themselves. Bad input surfaces as an ArgumentException from the
 * helpers and is printed, as are exceptions from the game's own code, so a failing line still
 * returns true; only "quit" returns false.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// One typed line a command: load, tap, drag, key, wait, send, show, quit. Each runs at least one frame.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Runs one line; false once the line is "quit".
	/// </summary>
	public static bool Run (string line)
	{
		// Splitting on spaces with empty entries dropped lets "tap  PauseButton" work, and a blank
		// line does nothing.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return true;
		}
		try {
			switch (words[0]) {
			case "quit":
				return false;
			case "load":
				Host.LoadScene(Word(words, 1));
				Host.Frame();
				break;
			case "tap":
				Host.Tap(Target(words));
				break;
			case "drag":
				Host.Drag(Target(words), Number(Word(words, 2)));
				break;
			case "key":
				// An unknown key name makes Enum.Parse throw an ArgumentException, which the first
				// catch prints as a plain message.
				Host.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), Word(words, 1)));
				break;
			case "wait":
				Host.Run(Number(Word(words, 1)));
				break;
			case "send":
				// Like the game code that holds them, a message may reach a hidden object (e.g. the game-over dialog).
				GameObject receiver = Host.Find(Word(words, 1)) ?? Host.Objects.FirstOrDefault(g => g.name == words[1]) ?? Target(words);
				// Only the fourth word is passed as the argument; any words after it are ignored.
				if (words.Length > 3) {
					receiver.SendMessage(Word(words, 2), Argument(words[3]));
				} else {
					receiver.SendMessage(Word(words, 2));
				}
				Host.Frame();
				break;
			case "show":
				Console.Write(Show());
				Host.Frame();
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0] + " (load, tap, drag, key, wait, send, show, quit)");
				break;
			}
		} catch (ArgumentException e) {
			// This also catches any ArgumentException thrown inside game code, which prints the
			// same way, without its type name.
			Console.WriteLine(e.Message);
		} catch (Exception e) {
			Console.WriteLine("Exception in the game's code: " + e.GetType().Name + ": " + e.Message);
			// Only the top line of the trace is printed, pointing at where the game code failed.
			Console.WriteLine(e.StackTrace.Split('\n')[0]);
		}
		return true;
	}

	/// <summary>
	/// Every active object's path, with its TextMesh text.
	/// </summary>
	public static string Show ()
	{
		StringBuilder screen = new StringBuilder();
		foreach (GameObject go in Host.Objects) {
			if (!go.activeInHierarchy) {
				continue;
			}
			screen.Append(Path(go.transform));
			TextMesh text = go.GetComponent<TextMesh>();
			if (text != null) {
				screen.Append(" \"").Append(text.text.Replace("\n", " ")).Append('"');
			}
			screen.AppendLine();
		}
		return screen.ToString();
	}

	/// <summary>
	/// Recurses to the parent first, so the path reads from the root down, e.g.
	/// "Hud/ObjectiveText".
	/// </summary>
	static string Path (Transform transform)
	{
		return transform.parent == null ? transform.name : Path(transform.parent) + "/" + transform.name;
	}

	static string Word (string[] words, int index)
	{
		if (words.Length <= index) {
			throw new ArgumentException(words[0] + ": missing argument");
		}
		return words[index];
	}

	static GameObject Target (string[] words)
	{
		GameObject go = Host.Find(Word(words, 1));
		if (go == null) {
			throw new ArgumentException("No active object named " + words[1]);
		}
		return go;
	}

	static float Number (string word)
	{
		float value;
		if (!float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			throw new ArgumentException("Not a number: " + word);
		}
		return value;
	}

	/// <summary>
	/// Tries bool first, then an invariant-culture float, else the raw word: "true" gives a bool,
	/// "2.5" gives 2.5f and "1e3" gives 1000f.
	/// </summary>
	static object Argument (string word)
	{
		bool flag;
		float value;
		if (bool.TryParse(word, out flag)) {
			return flag;
		}
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value)) {
			return value;
		}
		return word;
	}
}

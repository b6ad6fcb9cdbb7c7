// Stand-in for the engine's Resources (no engine here): registered prefabs, else files under Resources/.
using System;
using System.IO;

namespace UnityEngine;

public static class Resources {
	public static Object Load (string path) => Load(path, null);

	/// <summary>
	/// A prefab the host registered under the path, else Resources/path.xml or .txt as a TextAsset,
	/// or .wav as an AudioClip, beside the assemblies; else null.
	/// </summary>
	public static Object Load (string path, Type systemTypeInstance) {
		if (Host.prefabs.TryGetValue(path, out GameObject prefab)) return prefab;
		string file = Path.Combine(AppContext.BaseDirectory, "Resources", path), name = Path.GetFileName(path);
		foreach (string ext in new[] { ".xml", ".txt" })
			if (File.Exists(file + ext)) return new TextAsset(File.ReadAllText(file + ext)) { name = name };
		if (File.Exists(file + ".wav")) return new AudioClip { name = name };
		return null;
	}
}

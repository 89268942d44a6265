using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Starts the example's scene on a save of its own and plays commands through the example.
static class Game
{
	// save: key=value pairs apart by spaces
	public static void Start(string save, string lang = "en_US.UTF-8")
	{
		// A fresh file on every start, so no test begins on a save another test wrote.
		string path = Path.Combine(Path.GetTempPath(), "noonkey-" + Guid.NewGuid() + ".txt");
		// One key=value pair per line in the file.
		File.WriteAllText(path, save.Replace(' ', '\n'));
		Environment.SetEnvironmentVariable("PLAYER_PREFS", path);
		Environment.SetEnvironmentVariable("LANG", lang);
		Scene.Load();
	}

	// Quits (saving) and starts again on the same save.
	public static void Restart()
	{
		// PLAYER_PREFS still points at the same file, so what is saved on quit is loaded back.
		GameLoop.Quit();
		Scene.Load();
	}

	public static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Program.Run(command);
		}
	}

	public static GameObject Find(string name)
	{
		// Throws when no object has the name.
		return GameLoop.Objects.First(go => go.name == name);
	}

	public static T Get<T>(string name)
	{
		return Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	public static int Count(string name)
	{
		// Inactive clones are left out of the count.
		return GameLoop.Objects.Count(go => go.name == name && go.activeInHierarchy);
	}

	public static bool Played(AudioClip clip)
	{
		return SoundManager.instance.audioSource.played.Contains(clip);
	}

	public static string TotalHp
	{
		get { return Text("CryingUISystem.txt_HpTotal"); }
	}
}

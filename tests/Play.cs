using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level of the example afresh and runs its commands, keeping what they print.</summary>
static class Play
{
	static StringWriter output;

	/// <summary>Resets the engine's and the plug-ins' static state, sets the prefs ("Key=1") and builds the level.</summary>
	public static void Level(string level, params string[] prefs)
	{
		Console.SetOut(output = new StringWriter());
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1f;
		SelteMex.MelrovikAds.melrovikAdsSdk_initialized = false;
		InvDatabase.list.Clear();
		foreach (string pref in prefs)
			PlayerPrefs.SetInt(pref.Split('=')[0], int.Parse(pref.Split('=')[1]));
		Commands.Start(level);
	}

	/// <summary>Runs the example's commands; returns all printed since the level was built.</summary>
	public static string Do(params string[] commands)
	{
		foreach (string command in commands) Commands.Run(command);
		return output.ToString();
	}

	/// <summary>Runs frames of 1/60 s for that long and counts the times the object turns active.</summary>
	public static int Flashes(string name, double seconds)
	{
		GameObject go = Host.Find(name);
		int count = 0;
		for (int i = (int)(seconds * 60); i > 0; i--)
		{
			bool was = go.activeSelf;
			Host.Frame(1 / 60f);
			if (!was && go.activeSelf) count++;
		}
		return count;
	}

	public static T Get<T>(string name) where T : Component { return Host.Find(name).GetComponent<T>(); }
	public static string Show(string name) { return Commands.Show(Host.Find(name)); }
}

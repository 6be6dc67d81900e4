using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>The host's commands: touches, keys, the slider, waits, and what the player would see.</summary>
public static class Commands
{
	/// <summary>Runs as Android and builds the level.</summary>
	public static void Start(string level)
	{
		// The platform is set before the load, so the level's scripts see Android from their first
		// frame.
		Application.platform = RuntimePlatform.Android;
		Host.loader = Levels.Build;
		Host.Load(level);
	}

	/// <summary>Runs one command line (# starts a comment); false after quit.</summary>
	public static bool Run(string line)
	{
		int hash = line.IndexOf('#');
		// The split is limited to two parts, so the argument keeps its inner spaces: "tap Main
		// Camera" looks up an object named "Main Camera".
		string[] words = (hash < 0 ? line : line.Substring(0, hash)).Trim().Split(new[] { ' ' }, 2);
		if (words[0] == "") return true;
		string arg = words.Length > 1 ? words[1].Trim() : "";
		Console.WriteLine("> " + string.Join(" ", words));
		// Every command looks up its argument, even those that do not use it.
		GameObject go = Host.Find(arg);
		switch (words[0])
		{
			case "tap":
				if (go == null) { Console.WriteLine("no " + arg); break; }
				BoxCollider2D box = go.GetComponent<BoxCollider2D>();
				Vector3 p = go.transform.position;
				// A tap lands on the collider's centre, which is the position plus the box offset,
				// with z dropped. For example, position (2, 3, 5) with offset (0.5, 0) gives (2.5,
				// 3, 0).
				Host.Press(box == null ? p : new Vector3(p.x + box.offset.x, p.y + box.offset.y, 0));
				Host.Release();
				break;
			case "back":
				Host.Key(KeyCode.Escape);
				break;
			case "slider":
				GameObject slider = GameObject.FindGameObjectWithTag("SpeedControl");
				// The value is parsed with the invariant culture, so "0.65" reads the same under
				// any locale. With no SpeedControl-tagged object, the command does nothing.
				if (slider != null) slider.GetComponent<UISlider>().value = float.Parse(arg, CultureInfo.InvariantCulture);
				break;
			case "click":
				if (go != null) go.SendMessage("OnClick");
				break;
			case "wait":
				// Seconds are rounded to whole 60 Hz frames: 0.05 s gives 3 frames and 1.1 s gives
				// 66.
				for (int i = (int)Math.Round(double.Parse(arg, CultureInfo.InvariantCulture) * 60); i > 0; i--) Host.Frame(1 / 60f);
				break;
			case "show":
				Console.WriteLine(go == null ? "no " + arg : Show(go));
				break;
			case "pref":
				Console.WriteLine(arg + "=" + PlayerPrefs.GetInt(arg));
				break;
			case "quit":
				Host.Quit();
				// False tells the caller to stop reading lines.
				return false;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
		return true;
	}

	/// <summary>One line: the object's state, and what it has of text, sprite, collider, sound and children.</summary>
	public static string Show(GameObject go)
	{
		// activeInHierarchy is false if the object or any parent is inactive.
		string s = go.name + " active=" + go.activeInHierarchy + " pos=" + go.transform.position + " angles=" + go.transform.eulerAngles;
		TextMesh text = go.GetComponent<TextMesh>();
		if (text != null) s += " text=\"" + text.text + "\"";
		SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
		if (sprite != null) s += " sprite=" + (sprite.enabled ? "on" : "off");
		Behaviour collider = (Behaviour)go.GetComponent<Collider2D>() ?? go.GetComponent<Collider>();
		if (collider != null) s += " collider=" + (collider.enabled ? "on" : "off");
		AudioSource audio = go.GetComponent<AudioSource>();
		if (audio != null) s += " sound=" + (audio.isPlaying ? "playing" : "stopped");
		List<string> children = new List<string>();
		// A Transform enumerates only its direct children, in order.
		foreach (Transform child in go.transform) children.Add(child.gameObject.name);
		if (children.Count > 0) s += " children=" + string.Join(",", children);
		return s;
	}
}

// Stand-in for Unity's static services: Input, Application, PlayerPrefs, Time, Screen, Debug, and
// the small types the scripts name. Host feeds Input and loads levels.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None = 0, Escape = 27 }

	public enum RuntimePlatform { WindowsEditor = 7, Android = 11 }

	/// <summary>What the host fed for the current frame only.</summary>
	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode key;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode code) { return key == code; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Application
	{
		/// <summary>Set by the host.</summary>
		public static RuntimePlatform platform;
		/// <summary>The order in which the level's name was first loaded.</summary>
		public static int loadedLevel;

		/// <summary>Done at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Debug.Log("LoadLevel " + name);
			Host.pending = name;
		}

		public static void LoadLevel(int index) { LoadLevel(Host.levels[index]); }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	/// <summary>In memory for the process.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Time
	{
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		/// <summary>Draws nothing.</summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	/// <summary>Yielded by a coroutine: resumes it after that many scaled seconds.</summary>
	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AddComponentMenuAttribute : Attribute
	{
		public AddComponentMenuAttribute(string menuName) { }
	}
}

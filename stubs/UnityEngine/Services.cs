// Stand-in for the Unity engine (not Unity itself): saved ints, logging, input, screen and device
// facts. The start program supplies the touches, virtual buttons and screen size.
using System.Globalization;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	/// <summary>
	/// Ints kept in a plain text file, one "key value" a line, at PLAYERPREFS_FILE or else
	/// playerprefs.txt in the working directory, so progress stays between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

		static string loadedPath;
		static Dictionary<string, int> values;

		/// <summary>Reads the file once for each path; every change is written back at once.</summary>
		static Dictionary<string, int> Load()
		{
			if (Path == loadedPath) return values;
			loadedPath = Path;
			values = new Dictionary<string, int>();
			if (File.Exists(Path))
				foreach (string line in File.ReadAllLines(Path))
				{
					string[] parts = line.Split(' ');
					if (parts.Length == 2) values[parts[0]] = int.Parse(parts[1], CultureInfo.InvariantCulture);
				}
			return values;
		}

		public static int GetInt(string key)
		{
			return Load().TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Load()[key] = value;
			File.WriteAllLines(Path, values.Select(p => p.Key + " " + p.Value.ToString(CultureInfo.InvariantCulture)));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		/// <summary>The virtual buttons that went down this frame.</summary>
		public static readonly HashSet<string> buttonsDown = new HashSet<string>();
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return Environment.MachineName; } }
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
	}

	public class WWW
	{
		/// <summary>Escapes as a form does: a space becomes "+".</summary>
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
	}
}

// Test helpers: each test starts the start program in a scene with saved ints of its own, then
// plays it with the program's own commands.
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static StringWriter Output;

	public static void Start(string scene, params (string key, int value)[] prefs)
	{
		string file = Path.GetTempFileName();
		File.WriteAllLines(file, prefs.Select(p => p.key + " " + p.value));
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", file);
		Console.SetOut(Output = new StringWriter());
		Time.timeScale = 1;
		Host.Start(scene);
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) Host.Execute(command);
		Xunit.Assert.DoesNotContain("Exception", Output.ToString());
	}

	public static GameObject Find(string path) { return Host.Find(path); }
	public static bool Active(string path) { return Host.Find(path).activeSelf; }
	public static T Get<T>(string path) where T : Component { return Host.Find(path).GetComponent<T>(); }
	public static int Pref(string key) { return PlayerPrefs.GetInt(key); }
}

using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game through the example's host, from cleared PlayerPrefs in a file of its
/// own, and reads what the game logs.
/// </summary>
public class GameTest : IDisposable {
	protected Host host;
	protected StringWriter log = new StringWriter();
	protected string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
	TextWriter console = Console.Out;

	public GameTest() {
		Console.SetOut(log);
		RocketMove.firstLaunchOn = false;
		BonusOn.bonusNum = 0f;
	}

	/// <summary>Starts the player and runs the logo scenes into the main menu.</summary>
	protected void Start(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, SystemLanguage language = SystemLanguage.English, int width = 480, int height = 320) {
		host = new Host(platform, language, width, height, prefs);
		host.Boot();
	}

	protected static GameObject Find(string name) {
		return GameObject.Find(name);
	}

	protected static string Text(string name) {
		return GameObject.Find(name).GetComponent<TextMesh>().text;
	}

	protected static string[] Texts() {
		return Object.FindObjectsOfType(typeof(TextMesh)).Select(t => ((TextMesh)t).text).ToArray();
	}

	protected static int Count(string name) {
		return Object.FindObjectsOfType(typeof(GameObject)).Count(g => g.name == name);
	}

	public void Dispose() {
		Console.SetOut(console);
		File.Delete(prefs);
	}
}

// Stand-in for the Unity engine: time, screen, input, application, saved preferences and device
// settings. The player (example/) sets the values that Unity's player would. Not Unity's code;
// written from the callers.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

public static class Time {
	public static float time;
	public static float deltaTime;
	public static float timeScale = 1f;
}

public static class Screen {
	public static int width = 480;
	public static int height = 320;
}

public struct Touch {
	public int fingerId;
	public Vector2 position;
	public TouchPhase phase;
}

public static class Input {
	public static Vector3 mousePosition;
	public static bool mouseDown;
	public static bool mouseUp;
	public static Touch[] touches = new Touch[0];
	public static bool multiTouchEnabled;

	public static int touchCount { get { return touches.Length; } }
	/// <summary>
	/// Only button 0 is ever reported as pressed or released, unlike Unity, which also reports the
	/// other mouse buttons.
	/// </summary>
	public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
}

public static class Application {
	public static string loadedLevelName = string.Empty;
	public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
	public static SystemLanguage systemLanguage = SystemLanguage.English;
	public static bool runInBackground;
	/// <summary>The scene asked for; the player loads it after the frame.</summary>
	public static string levelToLoad;
	public static bool quit;

	public static void LoadLevel(string name) { levelToLoad = name; }
	public static void LoadLevelAsync(string name) { levelToLoad = name; }
	/// <summary>
	/// Only logs the address, unlike Unity, which opens it.
	/// </summary>
	public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	/// <summary>
	/// Only sets a flag, which Host.Run and Host.Wait check, unlike Unity, which ends the
	/// application.
	/// </summary>
	public static void Quit() { quit = true; }
}

public static class Debug {
	public static void Log(object message) { System.Console.WriteLine(message); }
}

/// <summary>Int, float and string values kept apart; Save writes them to a file that Open reads back.</summary>
public static class PlayerPrefs {
	static Dictionary<string, object> prefs = new Dictionary<string, object>();
	static string path = "PlayerPrefs.json";

	class Saved {
		public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
		public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
		public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
	}

	public static void Open(string file) {
		path = file;
		prefs.Clear();
		if(!File.Exists(path)) return;
		Saved saved = JsonSerializer.Deserialize<Saved>(File.ReadAllText(path));
		foreach(KeyValuePair<string, int> p in saved.ints) prefs[p.Key] = p.Value;
		foreach(KeyValuePair<string, float> p in saved.floats) prefs[p.Key] = p.Value;
		foreach(KeyValuePair<string, string> p in saved.strings) prefs[p.Key] = p.Value;
	}

	public static void Save() {
		Saved saved = new Saved();
		foreach(KeyValuePair<string, object> p in prefs) {
			if(p.Value is int) saved.ints[p.Key] = (int)p.Value;
			else if(p.Value is float) saved.floats[p.Key] = (float)p.Value;
			else saved.strings[p.Key] = (string)p.Value;
		}
		File.WriteAllText(path, JsonSerializer.Serialize(saved));
	}

	public static void DeleteAll() { prefs.Clear(); }
	public static void SetInt(string key, int value) { prefs[key] = value; }
	public static void SetFloat(string key, float value) { prefs[key] = value; }
	public static void SetString(string key, string value) { prefs[key] = value; }
	public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
	public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
	public static string GetString(string key) { object v; return prefs.TryGetValue(key, out v) && v is string ? (string)v : string.Empty; }
}

public static class QualitySettings {
	public static int antiAliasing;
}

public static class iPhoneSettings {
	public static iPhoneGeneration generation;
}

public static class iPhoneKeyboard {
	public static bool autorotateToPortrait;
	public static bool autorotateToPortraitUpsideDown;
	public static bool autorotateToLandscapeLeft;
	public static bool autorotateToLandscapeRight;
}

}

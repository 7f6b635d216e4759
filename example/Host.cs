using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Plays the Unity player's part: builds each scene from a short table of the objects that the
/// scripts look up there, runs the frames and passes the typed input on.
/// </summary>
public class Host {
	public const float FrameTime = 1f / 30f;

	public Host(RuntimePlatform platform, SystemLanguage language, int width, int height, string prefsFile) {
		Object.DestroyScene(true);
		Application.platform = platform;
		Application.systemLanguage = language;
		Application.runInBackground = false;
		Application.levelToLoad = null;
		Application.quit = false;
		Screen.width = width;
		Screen.height = height;
		Time.time = 0f;
		Time.timeScale = 1f;
		InAppBilling.Close();
		InAppBilling.PurchaseRestoreOut();
		PlayerPrefs.Open(prefsFile);
		LoadScene("__LogoSyladex");
	}

	/// <summary>Runs the logo scenes into the main menu.</summary>
	public void Boot() {
		while(Application.loadedLevelName != "__MainMenu" && Time.time < 10f) Frame();
		Frame();
	}

	/// <summary>Start once for each new script, then FixedUpdate and Update for each live one, then the scene asked for.</summary>
	public void Frame() {
		Time.deltaTime = FrameTime * Time.timeScale;
		Time.time += Time.deltaTime;
		for(bool again = true; again; ) {
			again = false;
			foreach(MonoBehaviour b in Object.FindObjectsOfType(typeof(MonoBehaviour))) {
				if(!b.started) {
					b.started = true;
					again = true;
					Run(b, "Start");
				}
			}
		}
		Object[] scripts = Object.FindObjectsOfType(typeof(MonoBehaviour));
		foreach(MonoBehaviour b in scripts) Run(b, "FixedUpdate");
		foreach(MonoBehaviour b in scripts) Run(b, "Update");
		Input.mouseDown = false;
		Input.mouseUp = false;
		EndFrame();
	}

	static void Run(MonoBehaviour b, string method) {
		try {
			b.Call(method);
		}
		catch(Exception e) {
			Debug.Log(b.GetType().Name + "." + method + ": " + e);
		}
	}

	void EndFrame() {
		Object.FlushDestroyed();
		if(Application.levelToLoad != null) {
			string scene = Application.levelToLoad;
			Application.levelToLoad = null;
			LoadScene(scene);
		}
	}

	public void Wait(float seconds) {
		for(int i = 0; i < Math.Round(seconds / FrameTime) && !Application.quit; i++) Frame();
	}

	/// <summary>The mouse goes to the screen point of the object's centre, down for one frame, up the next.</summary>
	public void Click(string name) {
		GameObject target = GameObject.Find(name);
		if(!target) {
			Debug.Log("no object " + name);
			return;
		}
		Press(Camera.main.WorldToScreenPoint(target.transform.position));
		Release();
	}

	public void Press(Vector3 screenPoint) {
		Input.mousePosition = screenPoint;
		Input.mouseDown = true;
		Frame();
	}

	public void Release() {
		Input.mouseUp = true;
		Frame();
	}

	public void Back() {
		Send("bgPlane", "OnExitAndroidKey", null);
	}

	/// <summary>Loads a scene as the level-choice screens would, and runs its first frame.</summary>
	public void Load(string scene) {
		LoadScene(scene);
		Frame();
	}

	/// <summary>Delivers a message that a part of the game outside this code sends.</summary>
	public void Send(string name, string message, object value) {
		GameObject target = GameObject.Find(name);
		if(!target) {
			Debug.Log("no object " + name);
			return;
		}
		try {
			target.SendMessage(message, value);
		}
		catch(Exception e) {
			Debug.Log(message + ": " + e);
		}
		EndFrame();
	}

	/// <summary>The scene's name, each TextMesh with its text, and the clickable objects.</summary>
	public string Show() {
		StringBuilder s = new StringBuilder("scene " + Application.loadedLevelName + "\n");
		foreach(TextMesh t in Object.FindObjectsOfType(typeof(TextMesh))) {
			s.Append("  " + t.name + ": " + t.text.Replace("\n", " / ") + "\n");
		}
		s.Append("  clickable:");
		foreach(Collider c in Object.FindObjectsOfType(typeof(Collider))) s.Append(" " + c.name);
		return s.ToString();
	}

	/// <summary>Reads commands, one a line, until quit, the end of input or the game's own quit.</summary>
	public void Run(TextReader input) {
		string line;
		while(!Application.quit && (line = input.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if(words.Length == 0) continue;
			if(words[0] == "quit") break;
			if(words[0] == "click" && words.Length == 2) Click(words[1]);
			else if(words[0] == "wait" && words.Length == 2) Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if(words[0] == "back") Back();
			else if(words[0] == "load" && words.Length == 2) Load(words[1]);
			else if(words[0] == "send" && (words.Length == 3 || words.Length == 4)) Send(words[1], words[2], words.Length == 4 ? Argument(words[3]) : null);
			else Console.WriteLine("commands: click NAME, wait SECONDS, back, load SCENE, send OBJECT MESSAGE [ARG], quit");
			Console.WriteLine(Show());
		}
		// Unity writes PlayerPrefs when the player quits.
		PlayerPrefs.Save();
	}

	static object Argument(string word) {
		float number;
		if(float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
		return word;
	}

	void LoadScene(string scene) {
		Object.DestroyScene(false);
		Application.loadedLevelName = scene;
		Scenes.Build(scene);
	}

	public static void Main(string[] args) {
		RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		SystemLanguage language = SystemLanguage.English;
		int width = 480;
		int height = 320;
		for(int i = 0; i + 1 < args.Length; i += 2) {
			if(args[i] == "--platform") platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			else if(args[i] == "--language") language = Enum.Parse<SystemLanguage>(args[i + 1]);
			else if(args[i] == "--screen") {
				string[] size = args[i + 1].Split('x');
				width = int.Parse(size[0]);
				height = int.Parse(size[1]);
			}
		}
		Host host = new Host(platform, language, width, height, "PlayerPrefs.json");
		host.Boot();
		Console.WriteLine(host.Show());
		host.Run(Console.In);
	}
}

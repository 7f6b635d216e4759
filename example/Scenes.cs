/*
 * Builds the objects of one named scene; Host.LoadScene calls Build after Object.DestroyScene has
 * cleared the old scene, and the next frame runs Start on the scripts added here. Every scene gets
 * a main camera, a light and bgPlane. Logo scenes attach their startup scripts to bgPlane and stop
 * there. Any other name gets ButtonsTouch wired to shared placeholder assets, then its own
 * buttons, which are objects with a Collider whose x/z scale is the area Physics.Raycast hits.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes that the scripts load, each a short table of the objects that the scripts look up
/// there, with the scripts attached where the game has them. The prefabs that Unity's inspector
/// would hand in are Resources.Load placeholders given the components that the scripts use.
/// </summary>
public static class Scenes {
	static Vector3 one = new Vector3(1f, 1f, 1f);

	public static void Build(string scene) {
		// Tagged MainCamera because Camera.main finds the camera by that tag; without the tag
		// Camera.main is null and Host.Click fails.
		GameObject camera = Make("__Main Camera", new Vector3(0f, 20f, -2.5f), one, typeof(Camera));
		camera.tag = "MainCamera";
		Make("__Directional light", new Vector3(0f, 10f, 0f), one, typeof(Light));
		// Named bgPlane because Host.Back sends OnExitAndroidKey to the object of that name. It
		// has no Collider, so a raycast never hits it.
		GameObject bg = Make("bgPlane", new Vector3(0f, 0f, -2.5f), new Vector3(15f, 1f, 10f));
		if(scene.StartsWith("__Logo")) {
			bg.AddComponent<StartUp>();
			if(scene == "__LogoSyladex") {
				Make("GameCenter", one, one, typeof(GameCenterCS)).tag = "GameMusicTag";
			}
			else if(scene == "__LogoSelretor") {
				bg.AddComponent<Localization>();
			}
			else if(scene == "__LogoGame") {
				bg.AddComponent<PNGAnimation>();
				Make("Loading", new Vector3(5f, 1f, -6.5f), one, typeof(PNGAnimation));
			}
			return;
		}
		// Runs for every name that is not a logo scene, including one that matches no branch
		// below, which then holds only ButtonsTouch and the base objects.
		Buttons(bg);
		if(scene == "__MainMenu") {
			bg.AddComponent<Localization>();
			bg.AddComponent<PNGAnimation>();
			for(int i = 2; i <= 6; i++) Make("bgPlane" + i, new Vector3(0f, -0.1f * i, -2.5f), new Vector3(15f, 1f, 10f), typeof(PNGAnimation));
			// Example: PlayButton covers x -2 to 2 and z -4.8 to -3.6. With the camera at z -2.5,
			// size 5 and a 480x320 screen, Host.Click presses it at screen (240, 105.6).
			Button("PlayButton", 0f, -4.2f, 4f, 1.2f);
			Button("MoreButton", 0f, -6.3f, 4f, 1.2f);
			Button("SettingsButton", -6.3f, 1f, 1.5f, 1.5f);
			Button("InfoButton", -6.3f, -1f, 1.5f, 1.5f);
			Button("FacebookButton", 6.3f, 1f, 1.5f, 1.5f);
			Button("TwitterButton", 6.3f, -1f, 1.5f, 1.5f);
		}
		else if(scene == "__ChooseWorld") {
			bg.AddComponent<PNGAnimation>();
			Make("bgPlane3", new Vector3(0f, -0.3f, -2.5f), new Vector3(15f, 1f, 10f));
			Make("ChooseWorldText", new Vector3(0f, 1f, 1.5f), one);
			Button("BackWorldButton", -6.3f, -6.1f, 1.5f, 1.5f);
			Button("BuyButtonWorld2", -2.5f, -2.5f, 2.5f, 1.5f);
			Button("BuyButtonWorld3", 2.5f, -2.5f, 2.5f, 1.5f);
		}
		else if(scene.StartsWith("__ChooseLevel")) {
			Make("bgPlane3", new Vector3(0f, -0.3f, -2.5f), new Vector3(15f, 1f, 10f));
			Make("bgPlane4", new Vector3(0f, -0.4f, -2.5f), new Vector3(15f, 1f, 10f));
			Make("ChooseWorldText", new Vector3(0f, 1f, 1.5f), one);
			Button("BackLevelButton", -6.3f, -6.1f, 1.5f, 1.5f);
		}
		else if(scene.StartsWith("__MainOutro")) {
			Button("BackWorldButton", -6.3f, -6.1f, 1.5f, 1.5f);
			Button("BuyGameButton", 6.3f, -6.1f, 1.5f, 1.5f);
		}
		else if(scene.StartsWith("__world")) {
			camera.AddComponent<CameraMove>();
			Button("PauseButton", 6.5f, 1.9f, 1.2f, 1.2f);
			Button("ReloadButton", 4.95f, 1.9f, 1.2f, 1.2f);
			// A rocket with its flame and trail, and a star to collect: their own scripts are not
			// in this code.
			GameObject rocket = Make("Rocket", new Vector3(-3f, 1f, -3f), one, typeof(ParticleEmitter), typeof(PartiMove));
			rocket.tag = "Player";
			// Parented after it is placed, and the parent setter keeps its world position. Moving
			// the rocket then moves the flame by the same amount.
			Make("RocketFire", new Vector3(-3f, 1f, -3.8f), one, typeof(PNGAnimation)).transform.parent = rocket.transform;
			Make("Bonus", new Vector3(2f, 1f, -3f), one, typeof(PNGAnimation));
		}
	}

	/// <summary>ButtonsTouch with the prefabs and sounds that the inspector gives it.</summary>
	static void Buttons(GameObject bg) {
		ButtonsTouch b = bg.AddComponent<ButtonsTouch>();
		bg.AddComponent<AudioSource>();
		// Each name must be a public field of ButtonsTouch that accepts a GameObject, because
		// GetField returns null for any other name and SetValue then throws. Each field gets the
		// shared placeholder of the same name.
		foreach(string field in ("buttonTouchCylinder buttonTouchCylinderBig buttonTouchCube buttonTouchImage buttonTouchImageBig " +
			"buttonTouchImageCube bgMenu newRocord menuStar menuStarAnim menuNoStar settingsButtonOff settingsMusicImage " +
			"settingsSoundImage settingsVibroImage timerImage EdgeLevelBlock PhysicsEdgeBlock BonusActive BonusActiveNoAnim " +
			"BonusActiveNoAnimLight LoadingNewBg helpLaunchGray helpLaunchCountBack").Split(' ')) {
			typeof(ButtonsTouch).GetField(field).SetValue(b, Prefab(field));
		}
		b.buttonText = Prefab("buttonText", typeof(TextMesh));
		b.levelTimeInit = Prefab("levelTimeInit", typeof(TextMesh));
		b.helpText = Prefab("helpText", typeof(TextMesh));
		// Clickable assets are not in the scene, so only copies made by Instantiate can be hit.
		// Clone carries over the Collider and the scale set here.
		b.menuButton = Clickable("menuButton", 3f, 1.5f);
		b.settingsButtonMain = Clickable("settingsButtonMain", 1.8f, 1.8f);
		b.backSettingsButton = Clickable("backSettingsButton", 1.5f, 1.5f);
		b.bgSettingsMenu = Clickable("bgSettingsMenu", 1f, 1f);
		b.helpButton = Clickable("helpButton", 1.2f, 1.2f);
		// The asset is shared across builds, so the check adds the child only once; without it
		// each non-logo scene would add another HelpButtonImage.
		if(!b.helpButton.transform.FindChild("HelpButtonImage")) {
			new GameObject("HelpButtonImage").transform.parent = b.helpButton.transform;
		}
		b.loadingViewScreenWhite = Prefab("loadingViewScreenWhite", typeof(TestLoad));
		b.explosionLight = Prefab("explosionLight", typeof(Light), typeof(lightIntensityMix));
		b.buttonClickSound = new AudioClip();
		b.buttonClickSound.name = "buttonClick";
		b.newRecordSound = new AudioClip();
		b.newRecordSound.name = "newRecord";
	}

	/// <summary>The placeholder asset of that name, given the components that are missing on it.</summary>
	public static GameObject Prefab(string name, params Type[] types) {
		GameObject prefab = (GameObject)Resources.Load(name);
		foreach(Type type in types) {
			// Adds a type only when it is missing, since Load hands back the same asset every
			// time; loading buttonText twice still leaves one TextMesh.
			if(!prefab.GetComponent(type)) prefab.AddComponent(type);
		}
		return prefab;
	}

	static GameObject Clickable(string name, float width, float depth) {
		GameObject prefab = Prefab(name, typeof(Collider));
		prefab.transform.localScale = new Vector3(width, 1f, depth);
		return prefab;
	}

	static GameObject Make(string name, Vector3 position, Vector3 scale, params Type[] types) {
		GameObject g = new GameObject(name);
		g.transform.position = position;
		g.transform.localScale = scale;
		g.AddComponent<Renderer>();
		foreach(Type type in types) g.AddComponent(type);
		return g;
	}

	static void Button(string name, float x, float z, float width, float depth) {
		// Every button sits at y 0.5. On a tie, Physics.Raycast keeps the collider it found first,
		// which is the one made first, so where buttons overlap the earlier one wins.
		Make(name, new Vector3(x, 0.5f, z), new Vector3(width, 1f, depth), typeof(Collider));
	}
}

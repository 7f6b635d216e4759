/*
 * Drives the main menu, settings and credits through button clicks. It checks the scenes loaded,
 * the dialogs shown and the PlayerPrefs written, and on a wide Android screen where each screen
 * places its buttons. Each test begins in the main menu, where Start leaves the host.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void MainMenuPlaysAsksBeforeQuittingAndQuitClosesBilling() {
		Start();
		// On the desktop the menu offers Exit; MoreButton opens the exit question instead of
		// quitting.
		Assert.Contains("Exit", Texts());
		host.Click("MoreButton");
		Assert.Contains("Do you really\nwant to exit?", Texts());
		host.Click("SettingsQuestionButtonNo");
		Assert.Null(Find("SettingsQuestion"));
		host.Click("PlayButton");
		Assert.Equal("__ChooseWorld", Application.loadedLevelName);

		host.Load("__MainMenu");
		host.Click("MoreButton");
		host.Click("SettingsQuestionExit");
		Assert.True(Application.quit);
		Assert.False(InAppBilling.IsBillingSuported());
	}

	[Fact]
	public void LightVersionOffersTheFullVersionAndPlaysWorldOne() {
		Start();
		PlayerPrefs.SetString("lightVersionOn", "On");
		host.Load("__MainMenu");
		Assert.Contains("Full", Texts());
		host.Click("PlayButton");
		// The light version skips the world chooser and goes straight to world 1's levels.
		Assert.Equal("__ChooseLevel1", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsTogglesFlipTheirOverlayAndValueAndBackCloses() {
		Start();
		host.Click("SettingsButton");
		Assert.Equal("OPTIONS", Text("settingsOptionsText"));
		// One off overlay shows at first. Turning music off adds a second, and turning vibration
		// on removes one, so vibration starts off and music on.
		Assert.Equal(1, Count("settingsButtonOffImg"));
		host.Click("settingsMusicButton");
		Assert.Equal("Off", PlayerPrefs.GetString("music"));
		Assert.Equal(2, Count("settingsButtonOffImg"));
		host.Click("settingsVibroButton");
		Assert.Equal("On", PlayerPrefs.GetString("vibro"));
		Assert.Equal(1, Count("settingsButtonOffImg"));
		host.Click("BackSettingsButton");
		Assert.Empty(GameObject.FindGameObjectsWithTag("settingsMenu"));
	}

	[Fact]
	public void LanguageButtonCyclesTheEightLanguagesAndTurnsAutoLocalizationOff() {
		Start();
		host.Click("SettingsButton");
		// Eight clicks go round all eight languages and back to English; a ninth starts over at
		// French.
		foreach(string name in new string[] { "Français", "Italiano", "Deutsch", "Español", "Polski", "Česky", "Русский", "English" }) {
			host.Click("settingsLanguage");
			Assert.Equal(name, Text("strLanguageNameGO"));
		}
		Assert.Equal("Off", PlayerPrefs.GetString("autoLocalization"));
		host.Click("settingsLanguage");
		Assert.Contains("JOUEZ", Texts());
	}

	[Fact]
	public void ResetProgressAsksFirstAndYesResetsWorldsStarsLevelsAndScores() {
		Start();
		PlayerPrefs.SetInt("worldOpen2", 1);
		PlayerPrefs.SetInt("worldStars1", 7);
		PlayerPrefs.SetInt("__world2-level5", 4);
		PlayerPrefs.SetFloat("AllScorePoints", 9000f);
		host.Click("SettingsButton");
		host.Click("settingsClearProgress");
		Assert.Contains("Are you sure?", Texts());
		host.Click("SettingsQuestionButtonNo");
		Assert.Equal(1, PlayerPrefs.GetInt("worldOpen2"));

		host.Click("settingsClearProgress");
		host.Click("SettingsQuestionButtonYep");
		// Yes zeroes the opened world, stars, levels and total score, but leaves the first level
		// of world 2 open at 2.
		Assert.Equal(0, PlayerPrefs.GetInt("worldOpen2"));
		Assert.Equal(0, PlayerPrefs.GetInt("worldStars1"));
		Assert.Equal(0, PlayerPrefs.GetInt("__world2-level5"));
		Assert.Equal(2, PlayerPrefs.GetInt("__world2-level1"));
		Assert.Equal(0f, PlayerPrefs.GetFloat("AllScorePoints"));
	}

	[Fact]
	public void CreditsScrollWrapFollowADragCloseAndShowOnceAfterTheOutro() {
		Start();
		host.Click("InfoButton");
		GameObject credits = Find("WeAre(Clone)");
		Assert.Contains("Version 1.0", Texts());
		float z = credits.transform.position.z;
		host.Wait(1f);
		Assert.True(credits.transform.position.z > z);
		credits.transform.position = new Vector3(0f, 3f, 65f);
		host.Frame();
		// Placed past the end at z 65, the credits wrap to −11 on the next frame.
		Assert.Equal(-11f, credits.transform.position.z);

		// The press lands on the screen point of (0, 0, −2.5), and the pointer then moves 64
		// pixels down. For the whole second after, the credits stay within 0.15 of −13, two units
		// below where they were.
		Vector3 grab = Camera.main.WorldToScreenPoint(new Vector3(0f, 0f, -2.5f));
		host.Press(grab);
		Input.mousePosition = grab - new Vector3(0f, 64f, 0f);
		host.Wait(1f);
		Assert.InRange(credits.transform.position.z, -11f - 2f - 0.15f, -11f - 2f + 0.15f);
		host.Release();
		host.Click("BackSettingsButton");
		Assert.Null(Find("WeAre(Clone)"));

		PlayerPrefs.SetString("outroViewCredits", "On");
		host.Load("__MainMenu");
		Assert.NotNull(Find("WeAre(Clone)"));
		// Credits due after the outro open with the menu once, and then the flag is cleared.
		Assert.Equal("Off", PlayerPrefs.GetString("outroViewCredits"));
	}

	[Fact]
	public void FacebookAndTwitterOpenTheirAddresses() {
		Start();
		host.Click("FacebookButton");
		host.Click("TwitterButton");
		Assert.Contains("OpenURL http://news.example/Home/Facebook", log.ToString());
		Assert.Contains("OpenURL http://news.example/Home/Twitter", log.ToString());
	}

	[Fact]
	public void ScreensAreFittedToTheScreenWidth() {
		Start(RuntimePlatform.Android, SystemLanguage.English, 1920, 1080);
		// At 1920 by 1080 the screen is 10 × 1920/1080 ≈ 17.78 units wide. Side buttons sit 1.2 in
		// from each edge, at ±7.69, and the level's pause button 1 in, at 7.89.
		float width = 10f * 1920f / 1080f;
		Assert.Equal(width, Find("bgPlane").transform.localScale.x, 3);
		Assert.Equal(width / 2f - 1.2f, Find("FacebookButton").transform.position.x, 3);
		Assert.Equal(1.2f - width / 2f, Find("InfoButton").transform.position.x, 3);
		host.Load("__ChooseWorld");
		Assert.Equal(1.2f - width / 2f, Find("BackWorldButton").transform.position.x, 3);
		Assert.Equal(0.65f, Find("ChooseWorldText").transform.localScale.x, 3);
		host.Load("__ChooseLevel4");
		Assert.Equal(1.2f - width / 2f, Find("BackLevelButton").transform.position.x, 3);
		host.Load("__MainOutroLite");
		Assert.Equal(width / 2f - 1.2f, Find("BuyGameButton").transform.position.x, 3);
		host.Load("__world1-level3");
		Assert.Equal(width, Find("bgPlane").transform.localScale.x, 3);
		Assert.Equal(width / 2f - 1f, Find("PauseButton").transform.position.x, 3);
	}

	[Fact]
	public void AndroidBackKeyOpensTheQuitDialogOnceUntilNo() {
		Start(RuntimePlatform.Android);
		// A second back press while the question is open does not add another.
		host.Back();
		host.Back();
		Assert.Equal(1, Count("SettingsQuestionExit"));
		host.Click("SettingsQuestionButtonNo");
		Assert.Equal(0, Count("SettingsQuestionExit"));
		host.Back();
		Assert.Equal(1, Count("SettingsQuestionExit"));
	}
}

/*
 * Plays levels through the host and checks the level screen, timer, pause, reload, win and lose
 * windows, scoring, saved progress, and the hint and rating dialogs. Most tests load a level
 * straight after Start, click buttons by name and read back visible texts, object counts and
 * PlayerPrefs. Win does not play the level: it sets the static star count and sends the win
 * message itself, so a score depends only on the frames waited and the stars given.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	/// <summary>Starts the level, waits the given number of frames and wins it with the given stars.</summary>
	string Win(string level, int frames, float stars) {
		host.Load(level);
		host.Wait(frames * Host.FrameTime);
		// The stars go into the static BonusOn.bonusNum before WinViewOn is sent; GameTest resets
		// that value to 0 for each test.
		BonusOn.bonusNum = stars;
		host.Send("bgPlane", "WinViewOn", null);
		// Array.Find gives null when no visible text starts with Score: .
		return System.Array.Find(Texts(), t => t.StartsWith("Score: "));
	}

	[Fact]
	public void LevelStartsWithBordersEmptyStarsTimerTitleAndTutorial() {
		Start();
		host.Load("__world1-level1");
		Assert.Equal(4, Count("EdgeLevelBlock(Clone)"));
		Assert.Equal(5, Count("PhysicsEdgeBlock(Clone)"));
		Assert.Equal(3, Count("menuNoStar(Clone)"));
		Assert.Equal(1, Count("Tutorial_R_D(Clone)"));
		Assert.Equal("00:00", Text("levelTimeInit(Clone)"));
		host.Wait(4.4f);
		Assert.Contains("Level 1", Texts());
		host.Wait(0.2f);
		Assert.DoesNotContain("Level 1", Texts());
		host.Wait(61f);
		// After 4.4 + 0.2 + 61 = 65.6 s the timer reads 01:05: minutes and whole seconds, with the
		// fraction dropped.
		Assert.Equal("01:05", Text("levelTimeInit(Clone)"));

		host.Load("__world1-level9");
		Assert.Equal(0, Count("Tutorial_R_D(Clone)") + Count("Tutorial_R_U(Clone)"));
	}

	[Fact]
	public void PauseStopsTimeUntilContinue() {
		Start();
		host.Load("__world1-level1");
		host.Wait(2f);
		host.Click("PauseButton");
		Assert.Contains("PAUSE", Texts());
		Assert.Equal(0f, Time.timeScale);
		string time = Text("levelTimeInit(Clone)");
		host.Wait(3f);
		Assert.Equal(time, Text("levelTimeInit(Clone)"));
		host.Click("MenuPauseButton");
		Assert.DoesNotContain("PAUSE", Texts());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ReloadFromTheHudOrTheWindowLoadsTheLevelAgainButNotBeforeTheCameraIsReady() {
		Start();
		host.Load("__world1-level2");
		// The 5 s wait outlasts the title, which is gone by 4.6 s in the test above, so any Level
		// 2 found after the reload comes from the new load.
		host.Wait(5f);
		host.Click("ReloadButton");
		host.Frame();
		Assert.Equal("__world1-level2", Application.loadedLevelName);
		Assert.Contains("Level 2", Texts());
		host.Click("PauseButton");
		host.Click("MenuReloadButton");
		host.Frame();
		Assert.DoesNotContain("PAUSE", Texts());
		Assert.Contains("Level 2", Texts());

		host.Wait(5f);
		// With CameraMove.RocketOn cleared by hand, the clicks leave neither the pause window nor
		// a new title, so no reload happens.
		CameraMove.RocketOn = false;
		host.Click("PauseButton");
		host.Click("ReloadButton");
		host.Frame();
		Assert.DoesNotContain("PAUSE", Texts());
		Assert.DoesNotContain("Level 2", Texts());
	}

	[Fact]
	public void WinScoresSavesProgressAndRevealsTheStars() {
		Start();
		// Two stars after 301 frames score 9990; three stars at the same time score 10990, which
		// is 1000 more.
		Assert.Equal("Score: 9990", Win("__world1-level1", 301, 2f));
		Assert.Contains("PERFECT", Texts());
		Assert.Equal(9990f, PlayerPrefs.GetFloat("__world1-level1Points"));
		Assert.Equal(9990f, PlayerPrefs.GetFloat("AllScorePoints"));
		Assert.Equal(4, PlayerPrefs.GetInt("__world1-level1"));
		Assert.Equal(2, PlayerPrefs.GetInt("__world1-level2"));
		Assert.Equal(2, PlayerPrefs.GetInt("worldStars1"));
		Assert.Equal(2, PlayerPrefs.GetInt("allStars"));
		// The level values fit 2 for an opened level and 2 plus the stars for a won one: 4 here,
		// and 5 after three stars in the next test.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelWinCol"));
		host.Wait(1f);
		Assert.Equal(2, Count("menuStarAnim(Clone)"));
		Assert.Equal(0, Count("newRocord(Clone)"));

		Assert.Equal("Score: 10990", Win("__world1-level1", 301, 3f));
		Assert.Contains("MAGNIFICENT", Texts());
		host.Wait(2f);
		Assert.Equal(1, Count("newRocord(Clone)"));
		Assert.Contains("Sound newRecord", log.ToString());
		// The total takes the better score in place of the old one: 10990, not 9990 + 10990.
		Assert.Equal(10990f, PlayerPrefs.GetFloat("AllScorePoints"));
	}

	[Fact]
	public void AReplayCountsOnlyTheStarsAndScoreThatItImproves() {
		Start();
		// A fast three-star win is followed by a slower one-star replay. Stars and total keep the
		// first win's values, while LevelWinCol still counts both wins.
		Win("__world2-level1", 31, 3f);
		Win("__world2-level1", 601, 1f);
		Assert.Equal(3, PlayerPrefs.GetInt("worldStars2"));
		Assert.Equal(5, PlayerPrefs.GetInt("__world2-level1"));
		Assert.Equal(11890f, PlayerPrefs.GetFloat("AllScorePoints"));
		Assert.Equal(2, PlayerPrefs.GetInt("LevelWinCol"));
	}

	[Fact]
	public void TimeBonusFallsTenASecondAfterAMinuteStopsAtZeroAndCountsUntilTheLaunch() {
		Start();
		// With 0 stars, 2101 frames score 2890; after 9000 frames the time part has run out and
		// 1000 remains.
		Assert.Equal("Score: 2890", Win("__world1-level2", 2101, 0f));
		Assert.Equal("Score: 1000", Win("__world1-level2", 9000, 0f));

		host.Load("__world1-level2");
		host.Wait(1501 * Host.FrameTime);
		// Setting firstLaunchOn marks the launch at 1501 frames, and the 20 s waited after it
		// leave the score at 3990.
		RocketMove.firstLaunchOn = true;
		host.Wait(20f);
		host.Send("bgPlane", "WinViewOn", null);
		Assert.Contains("Score: 3990", Texts());
	}

	[Fact]
	public void LoseShowsTheFailedWindowWhoseSkipOpensTheNextLevel() {
		Start();
		host.Load("__world1-level2");
		host.Send("bgPlane", "LoseViewOn", null);
		Assert.Contains("LEVEL FAILED", Texts());
		Assert.Equal("SKIP", Text("MenuNextLevelButtonText"));
		host.Click("MenuNextLevelButton");
		Assert.Equal("__world1-level3", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("__world1-level3"));
	}

	[Fact]
	public void NextChooseLevelAndMenuLoadTheirScenes() {
		Start();
		host.Load("__world2-level4");
		host.Click("PauseButton");
		host.Click("MenuChooseLevelButton");
		Assert.Equal("__ChooseLevel2", Application.loadedLevelName);
		host.Load("__world1-level5");
		host.Click("PauseButton");
		host.Click("MenuMainPageButton");
		Assert.Equal("__MainMenu", Application.loadedLevelName);
		// Each pair is a level and the scene its Next button loads. That is the next level, or the
		// world chooser after level 45 of world 2, or the outro after world 3.
		foreach(string[] next in new string[][] {
			new string[] { "__world2-level7", "__world2-level8" },
			new string[] { "__world2-level45", "__ChooseWorld" },
			new string[] { "__world3-level45", "__MainOutro" } }) {
			Win(next[0], 1, 0f);
			host.Click("MenuNextLevelButton");
			Assert.Equal(next[1], Application.loadedLevelName);
		}
		PlayerPrefs.SetString("lightVersionOn", "On");
		Win("__world1-level15", 1, 0f);
		host.Click("MenuNextLevelButton");
		Assert.Equal("__MainOutroLite", Application.loadedLevelName);
	}

	[Fact]
	public void DesktopHintWaitsSevenMinutesWithAGreyOverlayCountingUp() {
		Start();
		host.Load("__world1-level1");
		GameObject grey = Find("helpLaunchGray(Clone)");
		host.Wait(42f);
		// 42 s is a tenth of the seven minutes, and by then the overlay's offset is 0.05 in y, to
		// two places.
		Assert.Equal(0.05f, grey.renderer.material.mainTextureOffset.y, 2);
		Assert.NotNull(Find("HelpButtonWait"));
		host.Wait(380f);
		// After 422 s in all the grey overlay is gone, and the button sends OnButtonHelpTouch,
		// which nothing in the level receives.
		Assert.False(grey);
		host.Click("HelpButton");
		Assert.Contains("SendMessage OnButtonHelpTouch has no receiver!", log.ToString());
	}

	[Fact]
	public void PhoneHintDialogSpendsAHintAndTurnsIntoTheBuyButtonAtZero() {
		Start(RuntimePlatform.IPhonePlayer);
		host.Load("__world1-level1");
		Assert.Contains("5", Texts());
		host.Click("HelpButton");
		Assert.Contains("Use hint?", Texts());
		// The hint dialog stops time; spending a hint takes the count from 5 to 4 and starts time
		// again.
		Assert.Equal(0f, Time.timeScale);
		host.Click("HelpButtonLaunchYep");
		Assert.Equal(4, PlayerPrefs.GetInt("WorldHelpCount"));
		Assert.Contains("4", Texts());
		Assert.Equal(1f, Time.timeScale);

		PlayerPrefs.SetInt("WorldHelpCount", 1);
		host.Click("HelpButton");
		host.Click("HelpButtonLaunchYep");
		// Spending the last hint leaves 0, and the buy button takes the help button's place.
		Assert.NotNull(Find("HelpButtonBuy"));
	}

	[Fact]
	public void RateDialogAfterEnoughWinsOnIPhoneOffersRateLaterAndNever() {
		Start(RuntimePlatform.IPhonePlayer);
		PlayerPrefs.SetInt("LevelWinCol", 21);
		host.Load("__world1-level1");
		// 21 wins open the rate dialog. Later raises the threshold to 40, so a load at 21 wins
		// shows no dialog.
		host.Click("RateAppLater");
		Assert.Equal(40, PlayerPrefs.GetInt("LevelWinNeed"));
		host.Load("__world1-level1");
		Assert.Null(Find("RateAppLater"));

		PlayerPrefs.SetInt("LevelWinCol", 41);
		host.Load("__world1-level1");
		// Never and Yep both store 100500 in RateAppOff, and the dialog then stays closed; only
		// Yep opens the store address.
		host.Click("RateAppNever");
		Assert.Equal(100500, PlayerPrefs.GetInt("RateAppOff"));
		Assert.DoesNotContain("OpenURL", log.ToString());

		PlayerPrefs.SetInt("RateAppOff", 0);
		host.Load("__world1-level1");
		host.Click("RateAppYep");
		Assert.Equal(100500, PlayerPrefs.GetInt("RateAppOff"));
		Assert.Contains("OpenURL itms-apps://", log.ToString());
		host.Load("__world1-level1");
		Assert.Null(Find("RateAppYep"));
	}

	[Fact]
	public void TutorialHintTextsComeAndGoOnTheirMessages() {
		Start();
		host.Load("__world1-level1");
		host.Send("bgPlane", "Level1HelpInit", null);
		host.Send("bgPlane", "Level2HelpInit", null);
		host.Send("bgPlane", "Level3HelpInit", null);
		host.Send("bgPlane", "ComingSoonHelpInit", null);
		// The four help messages make 16 help texts between them, and HelpTextDestroy removes
		// every one.
		Assert.Equal(16, Count("helpText(Clone)"));
		Assert.Contains("Put the lighter to the igniter", Texts());
		Assert.Contains("major firework", Texts());
		Assert.Contains("to find the right moment", Texts());
		Assert.Contains("COMING SOON", Texts());
		host.Send("bgPlane", "HelpTextDestroy", null);
		Assert.Equal(0, Count("helpText(Clone)"));
	}

	[Fact]
	public void IPhoneSendsABetterScoreToGameCenterAndResetsItWithTheProgress() {
		Start(RuntimePlatform.IPhonePlayer);
		Win("__world1-level1", 31, 1f);
		// The Game Center score follows the total, 9890 after one star in 31 frames, and resetting
		// progress sets it to 0.
		Assert.Equal(PlayerPrefs.GetFloat("AllScorePoints"), GameCenter.score);
		Assert.Contains("Game Center score 9890", log.ToString());
		host.Load("__MainMenu");
		host.Click("SettingsButton");
		host.Click("settingsClearProgress");
		host.Click("SettingsQuestionButtonYep");
		Assert.Equal(0f, GameCenter.score);
	}

	[Fact]
	public void MissingDeviceValuesFallBackToAFifteenByTenScreen() {
		Start(RuntimePlatform.Android, SystemLanguage.English, 1920, 1080);
		PlayerPrefs.SetFloat("DeviceResolutionRatio", 0f);
		host.Load("__world1-level1");
		// A ratio of 0 makes the level use 1.5, a 15 by 10 screen. The pause button then sits at
		// 15/2 − 1 = 6.5, as the width rule in MenuTests gives.
		Assert.Equal(6.5f, Find("PauseButton").transform.position.x, 3);
	}
}

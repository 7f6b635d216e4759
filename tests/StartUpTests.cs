/*
 * Checks what the first start writes to PlayerPrefs and what later starts keep or reset. Each new
 * Start builds a new Host on the same prefs file, so every change is saved with PlayerPrefs.Save
 * first.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartUpTests : GameTest {
	[Fact]
	public void FirstStartWritesEveryKeyALaterStartKeepsProgressAndAMissingMarkerResetsIt() {
		Start();
		Assert.Equal(100f, PlayerPrefs.GetFloat("PlayerPrefsOkFull"));
		Assert.Equal(2, PlayerPrefs.GetInt("__world5-level1"));
		Assert.Equal(400, PlayerPrefs.GetInt("worldOpenStars5"));
		Assert.Equal("iPhone", PlayerPrefs.GetString("DeviceName"));
		string saved = File.ReadAllText(prefs);
		// Level keys run to level 75 of world 5 and no further.
		Assert.Contains("\"__world5-level75Points\"", saved);
		Assert.DoesNotContain("\"__world5-level76\"", saved);

		PlayerPrefs.SetInt("__world1-level2", 3);
		PlayerPrefs.Save();
		Start();
		Assert.Equal(3, PlayerPrefs.GetInt("__world1-level2"));

		PlayerPrefs.SetFloat("PlayerPrefsOkFull", 0f);
		PlayerPrefs.Save();
		Start();
		// With the PlayerPrefsOkFull marker at 0, the next start writes the keys again, and level
		// 2 drops back from 3 to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("__world1-level2"));
	}

	[Fact]
	public void LanguageFollowsTheSystemWhileAutoLocalizationIsOn() {
		Start(language: SystemLanguage.German);
		Assert.Equal("German", PlayerPrefs.GetString("systemLanguage"));
		Assert.Contains("SPIELEN", Texts());

		Start(language: SystemLanguage.Japanese);
		// Japanese is not among the game's languages, so English is stored.
		Assert.Equal("English", PlayerPrefs.GetString("systemLanguage"));
		Assert.Contains("PLAY", Texts());

		PlayerPrefs.SetString("autoLocalization", "Off");
		PlayerPrefs.SetString("systemLanguage", "French");
		PlayerPrefs.Save();
		Start(language: SystemLanguage.Russian);
		// With auto localization off, the stored French wins over the Russian system language.
		Assert.Contains("JOUEZ", Texts());
	}

	[Fact]
	public void DeviceRatioIsOneAndAHalfButOnAndroidTheScreensLongOverShortSideCappedAtTwo() {
		Start(RuntimePlatform.LinuxPlayer, SystemLanguage.English, 1920, 1080);
		Assert.Equal(1.5f, PlayerPrefs.GetFloat("DeviceResolutionRatio"));

		// DeleteAll and Save make the next Start a first start, so the ratio is computed again.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Start(RuntimePlatform.Android, SystemLanguage.English, 1920, 1080);
		Assert.Equal(1920f / 1080f, PlayerPrefs.GetFloat("DeviceResolutionRatio"), 4);

		PlayerPrefs.DeleteAll();
		PlayerPrefs.Save();
		Start(RuntimePlatform.Android, SystemLanguage.English, 1080, 2400);
		// 2400/1080 ≈ 2.22 is over the cap, so 2 is stored.
		Assert.Equal(2f, PlayerPrefs.GetFloat("DeviceResolutionRatio"));
	}

	[Fact]
	public void LogoScenesFollowEachOtherAfterTheirTimesAndFitTheirPlanes() {
		host = new Host(RuntimePlatform.LinuxPlayer, SystemLanguage.English, 480, 320, prefs);
		host.Wait(0.9f);
		Assert.Equal("__LogoSyladex", Application.loadedLevelName);
		Assert.Equal(40f / 3f, Find("bgPlane").transform.localScale.x, 3);
		host.Wait(0.2f);
		Assert.Equal("__LogoSelretor", Application.loadedLevelName);
		host.Wait(0.9f);
		Assert.Equal("__LogoSelretor", Application.loadedLevelName);
		host.Wait(0.2f);
		Assert.Equal("__LogoGame", Application.loadedLevelName);
		host.Frame();
		Assert.Equal(160f / 9f, Find("bgPlane").transform.localScale.x, 3);
		Assert.Equal(6.3f, Find("Loading").transform.position.x, 3);
		host.Wait(2.8f);
		// __LogoGame lasts between 2.8 and 3.1 s: it is still there at 2.8, and the main menu has
		// loaded by 3.1.
		Assert.Equal("__LogoGame", Application.loadedLevelName);
		host.Wait(0.3f);
		Assert.Equal("__MainMenu", Application.loadedLevelName);
	}
}

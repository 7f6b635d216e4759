/*
 * Checks the texts the game writes for a language. The logo scenes store each string in
 * PlayerPrefs under its key, and OnChangeSysLang rebuilds them from the systemLanguage preference.
 */
using UnityEngine;
using Xunit;

public class LocalizationTests : GameTest {
	[Fact]
	public void LogoSceneWritesEveryTextOfTheStoredLanguageWithTheVersionSuffix() {
		Start(language: SystemLanguage.Russian);
		Assert.Equal("ИГРАТЬ", PlayerPrefs.GetString("strPlayGame"));
		Assert.Equal("Версия 1.0", PlayerPrefs.GetString("strCredits01"));
		Assert.Equal("Syladex", PlayerPrefs.GetString("strCredits05"));
	}

	[Fact]
	public void ChangeSysLangRebuildsTheTextsAndAnswersOnTheSameObjectAndUnknownLanguagesGetEnglish() {
		Start();
		host.Click("SettingsButton");
		PlayerPrefs.SetString("systemLanguage", "Italian");
		host.Send("bgPlane", "OnChangeSysLang", null);
		Assert.Equal("Italiano", Text("strLanguageNameGO"));
		Assert.Contains("GIOCARE", Texts());

		// Lowercase italian does not match any language, so the game falls back to English: the
		// name match is case-sensitive.
		PlayerPrefs.SetString("systemLanguage", "italian");
		host.Send("bgPlane", "OnChangeSysLang", null);
		Assert.Equal("English", Text("strLanguageNameGO"));
		Assert.Equal("PLAY", PlayerPrefs.GetString("strPlayGame"));
	}
}

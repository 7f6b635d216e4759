/*
 * Checks the buy dialogs and what happens when the store answers. The store's replies are set
 * through InAppBilling's static members.
 */
using UnityEngine;
using Xunit;

public class PurchaseTests : GameTest {
	[Fact]
	public void BuyingAsksTheStoreWhichAnswersUnpaidOrSaysBillingIsNotSupported() {
		Start(RuntimePlatform.Android);
		PlayerPrefs.SetInt("WorldHelpCount", 0);
		host.Load("__world1-level1");
		host.Click("HelpButtonBuy");
		Assert.Contains("Buy 20 hints for 0.99$?", Texts());
		Assert.Equal(0f, Time.timeScale);
		host.Click("HelpButtonBuyYep");
		Assert.Null(Find("SettingsQuestion"));
		Assert.Equal(1f, Time.timeScale);
		// Here the store answers unpaid, so after the log line the hint count stays 0.
		Assert.Contains("InAppBillingYep--------", log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("WorldHelpCount"));

		// Once billing is closed, the buy button shows a not-supported message instead.
		InAppBilling.Close();
		host.Click("HelpButtonBuy");
		Assert.Contains("Android billing not supported", Texts());
		host.Click("SettingsQuestionButtonNo");
		Assert.Null(Find("SettingsQuestion"));
	}

	[Fact]
	public void OnIPhoneTheWaitOverlayClosesOnTheStoresAnswer() {
		Start(RuntimePlatform.IPhonePlayer);
		host.Load("__ChooseWorld");
		host.Click("BuyButtonWorld3");
		host.Click("WorldButtonBuyYep3");
		Assert.Null(Find("LoadingWorldView"));
		// On iPhone the wait overlays close when the store answers, and nothing is bought.
		Assert.Equal(0f, PlayerPrefs.GetFloat("WorldBuyOpen"));

		PlayerPrefs.SetInt("WorldHelpCount", 0);
		host.Load("__world1-level1");
		host.Click("HelpButtonBuy");
		host.Click("HelpButtonBuyYep");
		Assert.Null(Find("LoadingWorldAnimation"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ArrivingPurchasesGiveTwentyHintsOrOpenTheFullVersion() {
		Start(RuntimePlatform.Android);
		PlayerPrefs.SetInt("WorldHelpCount", 0);
		host.Load("__world1-level1");
		// Setting the flag delivers a purchase: within 0.1 s the player has 20 hints and the help
		// button back.
		InAppBilling.purchaseHelpPackOut = true;
		host.Wait(0.1f);
		Assert.Equal(20, PlayerPrefs.GetInt("WorldHelpCount"));
		Assert.NotNull(Find("HelpButton"));
		Assert.Contains("20", Texts());

		host.Load("__ChooseWorld");
		GameObject before = Find("bgPlane");
		InAppBilling.purchaseFullVersionOut = true;
		host.Wait(0.1f);
		// A full-version purchase stores the expected fixed value and reloads the scene, so the
		// old bgPlane is destroyed while the scene name stays the same.
		Assert.Equal(20120211f, PlayerPrefs.GetFloat("WorldBuyOpen"));
		Assert.False(before);
		Assert.Equal("__ChooseWorld", Application.loadedLevelName);
	}
}

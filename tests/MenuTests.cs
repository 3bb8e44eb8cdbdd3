/*
 * Drives the main menu by clicking named objects and then checking which windows and buttons are
 * enabled, what was saved to PlayerPrefs, the AudioListener volume, and how many ad and URL lines
 * the captured output holds.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {

	[Fact]
	public void MenuOpensWithWindowsHiddenAndEntryAd () {
		Assert.False(Enabled("exitwind") || Enabled("ratewind") || Enabled("settingWind"));
		Assert.Equal(1, Count("Ad: AdMob interstitial"));
	}

	[Fact]
	public void BoughtBoostHidesAdsButtonAndAsksNoAd () {
		GameDataExample.IsBoostPurchased = true;
		// Clearing the output drops the ad logged when the menu opened, so the zero count covers
		// only the back click.
		output.GetStringBuilder().Clear();
		Click("back");
		Assert.False(Obj("AdsBtn").activeSelf);
		Assert.Equal(0, Count("Ad: "));
	}

	[Fact]
	public void SettingsBlockTheButtonsAndKeepSteering () {
		Click("SettingWindow");
		Assert.True(Enabled("settingWind"));
		// While settings are open, all four main buttons stay disabled.
		Assert.False(Enabled("playbtn") || Enabled("morebtn") || Enabled("ratebtn") || Enabled("exitbtn"));
		Click("optTilt");
		// Picking tilt both stores the choice and closes the window, which brings all four buttons
		// back.
		Assert.Equal("Tilt", PlayerPrefs.GetString("optSteering"));
		Assert.False(Enabled("settingWind"));
		Assert.True(Enabled("playbtn") && Enabled("morebtn") && Enabled("ratebtn") && Enabled("exitbtn"));
	}

	[Fact]
	public void RateOpensTheStorePageThenLater () {
		Click("ratewind1");
		Assert.True(Enabled("ratewind"));
		Click("rateUrl");
		Assert.Equal(1, Count("OpenURL: market://details?id=com.lorletor.pet.delivery.van"));
		Assert.Equal(1, Count("Ad: AppLovin interstitial"));
		Click("later");
		Assert.False(Enabled("ratewind"));
	}

	[Fact]
	public void ExitAsksThenQuits () {
		Click("exit");
		// Exit first shows the rate window with an ad, and only "later" moves on to the exit
		// prompt.
		Assert.True(Enabled("ratewind"));
		Assert.Equal(1, Count("Ad: Unity Ads"));
		Click("later");
		Assert.True(Enabled("exitwind") && !Enabled("ratewind"));
		Click("Nopressed");
		Assert.False(Enabled("exitwind"));
		Assert.False(Engine.quit);
		Click("yespressed");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MoreGamesFacebookAndSound () {
		Click("moregames");
		Assert.Equal(1, Count("OpenURL: " + allAds.MORE_APPS_URL));
		Assert.Equal(1, Count("Ad: Chartboost interstitial"));
		Click("fbLink");
		Assert.Equal(1, Count("OpenURL: https://www.facebook.com/lorletor"));
		Click("triggerAudio");
		// Each click flips the volume, first to 0 and then back to 1.
		Assert.Equal(0, AudioListener.volume);
		Click("triggerAudio");
		Assert.Equal(1, AudioListener.volume);
	}
}

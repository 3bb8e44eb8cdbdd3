/*
 * Checks game rules on their own: which ad network each screen picks, the error toast when the ad
 * list can't be read, how the camera turns under the mouse, parking counts, score tiers, the end
 * of a level and the way back to level select.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest {

	[Fact]
	public void AdListChoosesTheNetworkForTheScreen () {
		allAds ads = Find<allAds>();
		// Clearing the output means every count below covers only these three calls.
		output.GetStringBuilder().Clear();
		ads.showAllAds("rate");
		Engine.Frame();
		Assert.Equal(1, Count("Ad: AppLovin interstitial"));
		ads.showAllAds("nowhere");
		Engine.Frame();
		// The total stays at 1, so "nowhere" adds no ad, while "fail" then adds one, making 2.
		Assert.Equal(1, Count("Ad: "));
		ads.showAllAds("fail");
		Engine.Frame();
		Assert.Equal(2, Count("Ad: "));
	}

	[Fact]
	public void FailedAdListReadShowsTheError () {
		string package = allAds.PACKAGE_NAME;
		allAds.PACKAGE_NAME = "missing";
		try {
			Find<allAds>().showAllAds("entry");
		} finally {
			// Restoring in finally gives later tests the real package name even if the call
			// throws.
			allAds.PACKAGE_NAME = package;
		}
		Engine.Frame();
		Assert.Equal(1, Count("Toast: Error 404 Not Found"));
	}

	[Fact]
	public void MouseLookTurnsTheCameraAndClampsTheVerticalAngle () {
		Play("Level 1");
		Engine.Advance(3);
		Input.axes["Mouse X"] = 1;
		Input.axes["Mouse Y"] = 2;
		Engine.Frame();
		Input.axes["Mouse X"] = 0;
		Input.axes["Mouse Y"] = 10;
		Engine.Frame();
		// The axes are static, so clearing them keeps this input out of other tests.
		Input.axes.Clear();
		Vector3 angles = Obj("maincamera").transform.localEulerAngles;
		// Yaw 15 comes from one frame of Mouse X = 1; a pitch of 300 is -60 in the 0 to 360 euler
		// range, and it holds there although Mouse Y totals 12.
		Assert.Equal(new[] { 300f, 15f }, new[] { angles.x, angles.y });
	}

	[Fact]
	public void ParkingCountsTheTruckOnceAndNothingElse () {
		Play("Level 1");
		GameObject spot = Obj("parking 0");
		Collider civilian = Obj("civilian 0").AddComponent<Collider>();
		// Eight seconds of a civilian in the spot must neither count nor fill the bar.
		Engine.Advance(8, () => spot.SendMessage("OnTriggerStay", civilian));
		Assert.Equal(0, gameplay.count);
		Assert.Equal(0, Obj("parking bar").GetComponent<UnityEngine.UI.Image>().fillAmount);
		spot = Obj("parking 5");
		spot.SetActive(true);
		Engine.Advance(12, () => spot.SendMessage("OnTriggerStay", Obj("Playertruck").GetComponent<Collider>()));
		// Twelve seconds of the truck in the spot count once, not once per frame.
		Assert.Equal(1, gameplay.count);
	}

	[Theory]
	[InlineData(130.03125f, "1500")]
	[InlineData(130, "1300")]
	[InlineData(110, "1200")]
	[InlineData(90, "1000")]
	[InlineData(70, "800")]
	public void ScoreTiersAreStrict (float left, string score) {
		Play("Level 1");
		// Each case finishes Park(4) with about "left" seconds remaining, offset by one
		// Engine.step; 130 scores 1300 but 130.03125 scores 1500, so exactly reaching 130 does not
		// earn the higher tier.
		Engine.Advance(300 - left - 4 - Engine.step);
		Park(4);
		Assert.Equal(score, Text("levelScore"));
	}

	[Fact]
	public void CompletedLevelNeitherFailsNorShowsASecondAd () {
		Play("Level 1");
		Park(4);
		Engine.Advance(300);
		Assert.True(Enabled("success") && !Enabled("failed"));
		// Forcing a fail after success shows the failed panel, but the total ad count stays at 1.
		gameplay.levelFail = true;
		Engine.Advance(1);
		Assert.True(Enabled("failed"));
		Assert.Equal(1, Count("Ad: Leadbolt inapp"));
		Assert.Equal(1, Count("Ad: "));
	}

	[Fact]
	public void BackToTheLevelSelectPrefersMainLevel () {
		Play("Level 4");
		Find<gameplay>().LoadLevelSelectScreen();
		Assert.Equal("Level Select", MadLevel.currentLevelName);
		// Once a MainLevel entry exists, going back to level select loads it instead of "Level
		// Select".
		MadLevel.activeConfiguration.levels.Add(new MadLevelConfiguration.Level { name = "MainLevel", type = MadLevel.Type.Other, sceneName = "MadLevel", extensions = new string[0] });
		try {
			Play("Level 4");
			Find<gameplay>().LoadLevelSelectScreen();
			Assert.Equal("MainLevel", MadLevel.currentLevelName);
		} finally {
			// The entry was appended, so removing the last one restores the shared configuration.
			MadLevel.activeConfiguration.levels.RemoveAt(MadLevel.activeConfiguration.levels.Count - 1);
		}
	}
}

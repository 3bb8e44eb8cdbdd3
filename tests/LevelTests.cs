/*
 * These tests play levels through GameTest's helpers. Play clicks play, picks a level by name on
 * the level select and lets it start. Park keeps the truck in the spot now shown. Engine.Advance
 * runs frames of 1/32 s. Each test then checks which props are shown, the texts and canvases,
 * Time.timeScale, PlayerPrefs and the printed "Ad:" lines. Shown gives the active objects that
 * have a digit in their name: the numbered spots, civilians, pick-ups and deliveries that Scenes
 * builds, so it lists the props of the current leg.
 */
using System.Linq;
using MadLevelManager;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {

	/// <summary>
	/// Fixed names such as txtscore or Playertruck have no digit, so only the numbered props are
	/// counted.
	/// </summary>
	static string[] Shown () { return Engine.objects.Where(go => go.activeSelf && go.name.Any(char.IsDigit)).Select(go => go.name).ToArray(); }

	[Fact]
	public void PlayReachesTheLevelSelectAndALevelStarts () {
		Click("play");
		Assert.Equal("MadLevel", Engine.scenes[Application.loadedLevel].Key);
		MadLevel.LoadLevelByName("Level 3");
		Engine.Frame();
		Engine.Frame();
		Assert.Equal("L3", MadLevel.arguments);
		// Level 3 shows the props numbered 2, one of each kind.
		Assert.Equal(new[] { "parking 2", "civilian 2", "pick-up 2", "delivery 2" }, Shown());
		Assert.Equal("299", Text("TxtTimer"));
		Assert.True(Obj("dummycam").activeSelf && !Obj("maincamera").activeSelf);
		// Three seconds in, the dummy camera gives way to the main camera.
		Engine.Advance(3);
		Assert.True(!Obj("dummycam").activeSelf && Obj("maincamera").activeSelf);
	}

	[Fact]
	public void OneLegLevelScoresTheTimeLeftAndShowsSuccess () {
		PlayerPrefs.SetInt("Totalscore", 1000);
		Play("Level 1");
		// Four seconds at 1/32 s a frame is 128 frames, each adding 1/128 to the bar, so the bar
		// reaches exactly 1 and the spot counts.
		Park(4);
		Assert.Equal(1, gameplay.count);
		Assert.Equal("1500", Text("levelScore"));
		// The 1000 set before the level plus the level's 1500.
		Assert.Equal(2500, PlayerPrefs.GetInt("Totalscore"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level 1_completed"));
		Assert.Empty(Shown());
		// The success canvas is turned on between 1.9 and 2.1 seconds after the truck parks.
		Engine.Advance(1.9f);
		Assert.False(Enabled("success"));
		Engine.Advance(0.2f);
		Assert.True(Enabled("success"));
		Assert.Equal("2500", Text("successScore"));
		Engine.Advance(5);
		Assert.Equal(1, Count("Ad: Leadbolt inapp"));
	}

	[Fact]
	public void EachLegIsParkedInTurn () {
		Play("Level 6");
		Assert.Equal(new[] { "parking 5", "civilian 5", "pick-up 5", "delivery 5" }, Shown());
		Park(4);
		Assert.Equal(new[] { "parking 6", "civilian 6", "pick-up 6", "delivery 6" }, Shown());
		Assert.True(Obj("parking bar").activeSelf);
		Assert.Equal(RigidbodyConstraints.None, Obj("Playertruck").GetComponent<Rigidbody>().constraints);
		Park(4);
		Assert.Equal(new[] { "parking 7", "civilian 7", "pick-up 7", "delivery 7" }, Shown());
		Park(4);
		// After the third leg, only the last delivery stays shown.
		Assert.Equal(new[] { "delivery 7" }, Shown());
		Assert.Equal("1500", Text("levelScore"));
	}

	[Fact]
	public void PickUpOnlyLevelCompletesFourSecondsAfterThePickUp () {
		Play("Level 5");
		Assert.Equal(new[] { "parking 8", "civilian 8", "pick-up 8" }, Shown());
		Park(4);
		Assert.Equal(new[] { "pick-up 8" }, Shown());
		Engine.Advance(3.9f);
		// The level score stays empty until about 4 seconds after the pick-up.
		Assert.Equal("", Text("levelScore"));
		Engine.Advance(0.2f);
		Assert.Equal("1500", Text("levelScore"));
	}

	[Fact]
	public void TimeRunningOutFailsTheLevel () {
		Play("Level 1");
		Engine.Advance(300);
		Assert.True(Enabled("failed"));
		Assert.Equal(0, Time.timeScale);
		Engine.Advance(5);
		Assert.Equal("-1", Text("TxtTimer"));
		// Exactly one ad line is printed across the failure and the five seconds after it.
		Assert.Equal(1, Count("Ad: "));
	}

	[Fact]
	public void LevelFailShowsAtOnceAndFreezesTimeLater () {
		Play("Level 1");
		// Sets the static fail flag directly, without failing through play.
		gameplay.levelFail = true;
		Engine.Frame();
		Assert.True(Enabled("failed"));
		Engine.Advance(2.9f);
		Assert.Equal(1, Time.timeScale);
		Engine.Advance(0.2f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheClockUntilResume () {
		Play("Level 1");
		Click("pause");
		Assert.True(Enabled("paused"));
		string timer = Text("TxtTimer");
		Engine.Advance(10);
		Assert.Equal(timer, Text("TxtTimer"));
		Click("Resume");
		Assert.False(Enabled("paused"));
		Engine.Advance(2);
		Assert.NotEqual(timer, Text("TxtTimer"));
	}

	[Fact]
	public void RestartPlaysTheSameLevelAgain () {
		Play("Level 2");
		Engine.Advance(10);
		Click("Restart");
		Assert.Equal("L2", MadLevel.arguments);
		Assert.Equal("299", Text("TxtTimer"));
		Assert.Equal(new[] { "parking 1", "civilian 1", "pick-up 1", "delivery 1" }, Shown());
	}

	[Fact]
	public void MainMenuFromALevel () {
		Play("Level 2");
		Click("pause");
		Click("mainmenu");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, Count("Ad: AdMob interstitial"));
	}

	[Fact]
	public void NextLevelFollowsTheGroupThenTheLevelSelect () {
		Play("Level 1");
		Park(4);
		Click("nextlevel");
		Engine.Advance(2);
		Assert.Equal("L2", MadLevel.arguments);
		// Level 15 is the last level of its group, so nextlevel then leads to the level select.
		Play("Level 15");
		Park(4);
		Engine.Advance(4);
		Click("nextlevel");
		Engine.Advance(2);
		Assert.Equal("Level Select", MadLevel.currentLevelName);
		Assert.Equal("MadLevel", Engine.scenes[Application.loadedLevel].Key);
	}
}

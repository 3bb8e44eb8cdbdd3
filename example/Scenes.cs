// The game's scenes, as Unity's scene files would hold them, built from the game's own scripts:
// empty GameObjects stand for the art. Registered in build order.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {

	/// <summary>
	/// Build order is the scene index, so mainmenu is 0, which the host and the tests load first.
	/// These names are what Application.LoadLevel(string) looks up, including the scene names of
	/// MadLevel's levels.
	/// </summary>
	public static void Register () {
		Engine.AddScene("mainmenu", MainMenu);
		// The level select holds one empty object; a level is picked with
		// MadLevel.LoadLevelByName.
		Engine.AddScene("MadLevel", () => new GameObject("level select"));
		Engine.AddScene("gameplay", Gameplay);
	}

	/// <summary>
	/// The new GameObject adds itself to Engine.objects, so it belongs to the scene being built.
	/// </summary>
	static T Add<T> (string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }
	/// <summary>
	/// Numbered from 0: a count of 11 gives "parking 0" to "parking 10".
	/// </summary>
	static GameObject[] Objects (string name, int count) { return Enumerable.Range(0, count).Select(i => new GameObject(name + " " + i)).ToArray(); }

	static void MainMenu () {
		Add<allAds>("allAds");
		mainmenu menu = Add<mainmenu>("mainmenu");
		menu.gameObject.AddComponent<AudioSource>();
		menu.exitwind = Add<Canvas>("exitwind");
		menu.ratewind = Add<Canvas>("ratewind");
		menu.settingWind = Add<Canvas>("settingWind");
		menu.playbtn = Add<Button>("playbtn");
		menu.morebtn = Add<Button>("morebtn");
		menu.ratebtn = Add<Button>("ratebtn");
		menu.exitbtn = Add<Button>("exitbtn");
		menu.volumeBtn = Add<Button>("volumeBtn");
		menu.AdsBtn = new GameObject("AdsBtn");
		menu.btn1 = new GameObject("btn1");
	}

	static void Gameplay () {
		Add<allAds>("allAds");
		gameplay game = Add<gameplay>("gameplay");
		game.gameObject.AddComponent<AudioSource>();
		game.success = Add<Canvas>("success");
		game.failed = Add<Canvas>("failed");
		game.paused = Add<Canvas>("paused");
		game.txtscore = Add<Text>("txtscore");
		game.successScore = Add<Text>("successScore");
		game.TxtTimer = Add<Text>("TxtTimer");
		game.levelScore = Add<Text>("levelScore");
		game.PauseTotalScore = Add<Text>("PauseTotalScore");
		game.FailTotalScore = Add<Text>("FailTotalScore");
		// One bar serves all eleven spots.
		Image bar = Add<Image>("parking bar");
		game.parkings = Objects("parking", 11);
		foreach (GameObject spot in game.parkings) {
			spot.AddComponent<Parking>().bar = bar;
			spot.AddComponent<Collider>();
		}
		game.civilian = Objects("civilian", 11);
		game.PickUpObj = Objects("pick-up", 11);
		game.DeliverObj = Objects("delivery", 8);
		game.Playertruck = new GameObject("Playertruck");
		// Parking ignores any collider whose object is not tagged Player.
		game.Playertruck.tag = "Player";
		game.Playertruck.AddComponent<Rigidbody>();
		game.Playertruck.AddComponent<Collider>();
		game.plyr = new GameObject("plyr");
		game.dummyPlyer = new GameObject("dummyPlyer");
		game.dummycam = new GameObject("dummycam");
		// The main camera carries the MouseLook script.
		game.maincamera = Add<MouseLook>("maincamera").gameObject;
	}
}

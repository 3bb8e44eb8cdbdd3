using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using MadLevelManager;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts at the main menu, as the start does, with PlayerPrefs of its own; the engine's
// state is static, so the tests run one at a time.
public abstract class GameTest {
	protected StringWriter output = new StringWriter();

	static GameTest () {
		AdListServer.Start();
		Scenes.Register();
	}

	protected GameTest () {
		string prefs = Path.Combine(Path.GetTempPath(), "game-test-prefs.txt");
		File.Delete(prefs);
		PlayerPrefs.Open(prefs);
		GameDataExample.IsBoostPurchased = false;
		Engine.quit = false;
		Console.SetOut(output);
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
	}

	protected static T Find<T> () where T : MonoBehaviour { return (T)MonoBehaviour.FindObjectOfType(typeof(T)); }
	protected static GameObject Obj (string name) { return Engine.objects.First(go => go.name == name); }
	protected static bool Enabled (string name) { return Obj(name).GetComponent<Canvas>() ? Obj(name).GetComponent<Canvas>().enabled : Obj(name).GetComponent<UnityEngine.UI.Button>().enabled; }
	protected static string Text (string name) { return Obj(name).GetComponent<UnityEngine.UI.Text>().text; }
	protected int Count (string line) { return Regex.Matches(output.ToString(), Regex.Escape(line)).Count; }

	// A button's click on the screen's script, then the frames that a scene it loads needs to start.
	protected static void Click (string method) {
		MonoBehaviour screen = (MonoBehaviour)MonoBehaviour.FindObjectOfType(typeof(mainmenu)) ?? Find<gameplay>();
		screen.gameObject.SendMessage(method);
		Engine.Frame();
		Engine.Frame();
	}

	protected void Play (string level) {
		Click("play");
		MadLevel.LoadLevelByName(level);
		Engine.Frame();
		Engine.Frame();
		output.GetStringBuilder().Clear();
	}

	// The truck stands in the parking spot shown now.
	protected static void Park (float seconds) {
		gameplay game = Find<gameplay>();
		GameObject spot = game.parkings.First(p => p.activeSelf);
		Engine.Advance(seconds, () => spot.SendMessage("OnTriggerStay", game.Playertruck.GetComponent<Collider>()));
	}
}

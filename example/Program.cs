// The console host that plays Unity's part: it starts the ad-list replacement, keeps PlayerPrefs in
// a file beside it, builds the scenes (Scenes.cs), drives the frames from typed lines and prints
// what changed after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	/// <summary>
	/// Set by the wrapped scene builds and read by Click: true once a scene has been built since
	/// the last click.
	/// </summary>
	static bool loaded;
	/// <summary>
	/// The state last printed or taken as the baseline; Report prints only the entries whose values
	/// differ from it.
	/// </summary>
	static Dictionary<string, string> shown = new Dictionary<string, string>();

	static void Main () {
		AdListServer.Start();
		PlayerPrefs.Open(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"));
		Scenes.Register();
		// Wraps each registered build so that building a scene also announces it and resets the
		// baseline. Copying the entry into the local scene keeps each lambda on its own entry, and
		// it calls the original build rather than itself.
		for (int i = 0; i < Engine.scenes.Count; i++) {
			KeyValuePair<string, Action> scene = Engine.scenes[i];
			Engine.scenes[i] = new KeyValuePair<string, Action>(scene.Key, () => { scene.Value(); Loaded(scene.Key); });
		}
		// LoadLevel only marks the scene as pending: the first frame builds the main menu at its
		// end, and the second runs its scripts' Start and Update.
		Application.LoadLevel(0);
		Engine.Frame();
		Engine.Frame();
		Report();
		string line;
		// Stops when a script calls Application.Quit or when input ends.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			Run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			Report();
		}
	}

	static void Run (string[] words) {
		float x = 0, y = 0;
		// True when the second word is a number and a third word, if there is one, is too: "mouse
		// 5 -2" gives x 5 and y -2, while "wait soon" gives false.
		bool numbers = words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
			&& (words.Length == 2 || float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y));
		MonoBehaviour screen = (MonoBehaviour)(MonoBehaviour.FindObjectOfType(typeof(mainmenu)) ?? MonoBehaviour.FindObjectOfType(typeof(gameplay)));
		gameplay game = screen as gameplay;
		if (words.Length == 0)
			return;
		else if (words[0] == "wait" && numbers && words.Length == 2)
			Engine.Advance(x);
		else if (words[0] == "park" && numbers && words.Length == 2 && game != null) {
			// The first active spot is the one the current leg shows; if there is none, the frames
			// pass with no contact.
			GameObject spot = game.parkings.FirstOrDefault(p => p.activeSelf);
			Collider truck = game.Playertruck.GetComponent<Collider>();
			// Runs as each frame's physics step, so the truck stands in the spot for every frame
			// of the wait.
			Engine.Advance(x, () => { if (spot != null) spot.SendMessage("OnTriggerStay", truck); });
		} else if (words[0] == "mouse" && numbers && words.Length == 3) {
			// The axes hold for exactly one frame and are cleared after it, so GetAxis reads 0
			// again.
			Input.axes["Mouse X"] = x;
			Input.axes["Mouse Y"] = y;
			Engine.Frame();
			Input.axes.Clear();
		} else if (words[0] == "level" && words.Length > 1 && Engine.scenes[Application.loadedLevel].Key == "MadLevel")
			Click(() => MadLevel.LoadLevelByName(string.Join(" ", words.Skip(1))));
		else if (words.Length == 1 && screen != null && screen.GetType().GetMethod(words[0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null)
			Click(() => screen.gameObject.SendMessage(words[0]));
		else
			Console.WriteLine("not known here: " + string.Join(" ", words) + " (a button of " + (screen == null ? "no script" : screen.GetType().Name)
				+ "; wait S; park S; mouse X Y; level NAME on the level select)");
	}

	// A click, then a frame; a scene that it loads gets one more frame to start.
	static void Click (Action click) {
		// A load that the click asks for happens at the end of the next frame and sets loaded, so
		// the new scene needs one more frame to run its Start.
		loaded = false;
		click();
		Engine.Frame();
		if (loaded)
			Engine.Frame();
	}

	static void Loaded (string name) {
		loaded = true;
		Console.WriteLine("scene: " + name);
		if (name == "MadLevel")
			Console.WriteLine("levels: " + string.Join(", ", MadLevel.activeConfiguration.levels.Where(l => l.type == MadLevel.Type.Level).Select(l => l.name)));
		// The new scene's values become the baseline, so Report does not print all of them as
		// changes.
		shown = State();
	}

	static void Report () {
		Dictionary<string, string> now = State();
		foreach (KeyValuePair<string, string> pair in now.Where(pair => shown[pair.Key] != pair.Value))
			Console.WriteLine("  " + pair.Key + ": " + pair.Value);
		shown = now;
	}

	// What the screen shows.
	static Dictionary<string, string> State () {
		Dictionary<string, string> state = new Dictionary<string, string>();
		state["time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
		state["sound volume"] = AudioListener.volume.ToString(CultureInfo.InvariantCulture);
		foreach (GameObject go in Engine.objects) {
			state[go.name] = go.activeSelf ? "on" : "off";
			// A Canvas is checked first, then a Button; the cast lets ?? choose between the two
			// types.
			Behaviour widget = (Behaviour)go.GetComponent<Canvas>() ?? go.GetComponent<Button>();
			if (widget != null)
				state[go.name + " enabled"] = widget.enabled ? "on" : "off";
			Text text = go.GetComponent<Text>();
			if (text != null)
				state[go.name + " text"] = text.text;
			Image image = go.GetComponent<Image>();
			if (image != null)
				state[go.name + " fill"] = image.fillAmount.ToString("F2", CultureInfo.InvariantCulture);
			state[go.name + " rotation"] = go.transform.localEulerAngles.ToString();
		}
		return state;
	}
}

// The host's part, which Unity plays in the game: builds the two scenes in build order, reads
// commands from standard input, runs one frame after each and prints what a player sees.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Aeroplane;

public static class host {

	/// <summary>
	/// Replaced by each scene build with that scene's panels; Show lists the active ones by name
	/// and the open command searches them by name.
	/// </summary>
	public static GameObject[] panels;
	/// <summary>
	/// Set by MainMenu; Show reads its level buttons whenever no live gamePlay exists.
	/// </summary>
	public static levelUnlock select;
	/// <summary>
	/// Null in the main menu, and also false once the level scene is destroyed, which makes Show
	/// print the menu line instead of the level line.
	/// </summary>
	public static gamePlay game;

	/// <summary>
	/// Build order matters: index 0 is MainMenu and index 1 is Level, so Application.LoadLevel by
	/// index and by name both resolve through this list.
	/// </summary>
	static host () {
		Engine.scenes.Add (("MainMenu", MainMenu));
		Engine.scenes.Add (("Level", Level));
	}

	static void Main () {
		// LoadLevel only marks the scene as pending; the frame inside the first Run builds it, so
		// the first printed line is already the main menu.
		Application.LoadLevel (0);
		Console.WriteLine (Run (""));
		for (string line; (line = Console.ReadLine ()) != null;) Console.WriteLine (Run (line));
	}

	/// <summary>
	/// Exactly one 0.02 s frame follows every command, even an empty or unknown one, so a scene
	/// asked for by the command is built before Show reads it.
	/// </summary>
	public static string Run (string line) {
		Do (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
		Engine.Frame (0.02f);
		return Show ();
	}

	static void Do (string[] words) {
		if (words.Length == 0) return;
		var arg = words.ElementAtOrDefault (1);
		// An argument that parses as an int gives one number, no argument gives none, and any
		// other argument gives null, which rules out a button press: "LoadLevel 3" passes {3},
		// "Back" passes {}, and "open Pause" passes null.
		var number = int.TryParse (arg, out var n) ? new object[] { n } : arg == null ? new object[0] : null;
		// The branches are tried in order and a failed match falls through; wait adds
		// round(seconds × 50) frames of 0.02 s to the one Run adds, so "wait 1" runs 51 frames;
		// enter passes the Collider of the first shown object with that tag to OnTriggerEnter on
		// every script of the Player, enabled or not.
		if (words[0] == "open" && panels.FirstOrDefault (p => p.name == arg) is GameObject panel)
			panel.SetActive (true);
		else if (words[0] == "wait" && float.TryParse (arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
			for (int i = 0; i < Math.Round (seconds * 50); i++) Engine.Frame (0.02f);
		else if (words[0] == "enter" && GameObject.FindGameObjectWithTag (arg) is GameObject trigger
			&& GameObject.FindGameObjectWithTag ("Player") is GameObject player)
			foreach (var script in player.components.OfType<MonoBehaviour> ()) Engine.Call (script, "OnTriggerEnter", trigger.GetComponent<Collider> ());
		else if (number != null && Press (words[0], number.Length) is MonoBehaviour button)
			Engine.Call (button, words[0], number);
		else
			Console.WriteLine ("can't do: " + string.Join (" ", words));
	}

	// A button press: the first shown script with a public method of that name and that many numbers.
	static MonoBehaviour Press (string method, int count) => Engine.Scripts ().FirstOrDefault (s =>
		s.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetParameters ().Length == count);

	/// <summary>
	/// The menu line is printed when no live gamePlay exists, otherwise the level line built from
	/// its texts and fields; both end with the time scale, which reads 0 while play is frozen.
	/// </summary>
	static string Show () {
		var shown = string.Concat (panels.Where (p => p.activeInHierarchy).Select (p => " " + p.name));
		var time = $" | time {Time.timeScale}";
		if (!game)
			return "MainMenu | panels:" + shown + " | levels open:" + string.Concat (Enumerable.Range (0, select.levels.transform.childCount)
				.Where (i => select.levels.transform.GetChild (i).GetComponent<Button> ().interactable).Select (i => " " + (i + 1))) + time;
		// Only the active drop buttons are listed, in the fixed order Flour, Grocery, Water.
		var buttons = string.Concat (new[] { game.FlourButton, game.MeatButton, game.WaterButton }.Where (b => b.activeInHierarchy).Select (b => " " + b.name));
		return $"Level {mainmenu.currentlevel} | panels:{shown} | start: {game.startText.text} | mission: {game.flourtext.text} | score {game.ScoreText.text}"
			+ $" | fuel {game._currentHealth:F2} bar {game._healthBarForeground.fillAmount:F2} | buttons:{buttons}" + time;
	}

	/// <summary>
	/// Every object starts at height 100 and at the given x, so the spawn points and the drop and
	/// camera points get distinct positions the tests can compare.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool shown = true, float x = 0) {
		var g = new GameObject (name);
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3 (x, 100, 0);
		g.SetActive (shown);
		return g;
	}

	/// <summary>
	/// Clearing game makes Show print the menu line; all ten level buttons start locked, and the
	/// level select starts hidden until it is opened.
	/// </summary>
	static void MainMenu () {
		game = null;
		var menu = Make ("MainMenu").AddComponent<mainmenu> ();
		menu.levelSelect = Make ("LevelSelect", null, false);
		select = menu.levelSelect.AddComponent<levelUnlock> ();
		select.levels = Make ("Levels", menu.levelSelect);
		for (int n = 1; n <= 10; n++) Make ("Level " + n, select.levels).AddComponent<Button> ().interactable = false;
		select.LoadingScreen = Make ("Loading", menu.levelSelect, false);
		select.audio = menu.levelSelect.AddComponent<AudioSource> ();
		select.audiclip = new AudioClip { name = "click" };
		panels = new[] { menu.levelSelect, select.LoadingScreen };
	}

	/// <summary>
	/// The plane carries the Player tag so that the enter command finds it.
	/// </summary>
	static void Level () {
		var plane = Make ("Plane");
		plane.tag = "Player";
		game = plane.AddComponent<gamePlay> ();
		plane.AddComponent<Rigidbody> ();
		plane.AddComponent<AeroplaneController> ();
		plane.AddComponent<AeroplaneControlSurfaceAnimator> ();
		plane.AddComponent<AeroplanePropellerAnimator> ();
		plane.AddComponent<AeroplaneUserControl4Axis> ();
		game.players = plane;
		game.audio = plane.AddComponent<AudioSource> ();
		game.myCamera = Make ("Camera").transform;
		game.myCamera.gameObject.AddComponent<AutoCam> ();
		game.canvas = Make ("Canvas");
		// Only HUD starts shown; the index order matters below, where 0 is HUD, 2 is Start and 4
		// is Mission.
		panels = new[] { "HUD", "Fail", "Start", "Complete", "Mission", "Pause" }.Select ((n, i) => Make (n, game.canvas, i == 0)).ToArray ();
		game.ScoreText = Make ("Score", panels[0]).AddComponent<Text> ();
		game._healthBarForeground = Make ("Fuel", panels[0]).AddComponent<Image> ();
		game.FlourButton = Make ("Flour", panels[0], false);
		game.MeatButton = Make ("Grocery", panels[0], false);
		game.WaterButton = Make ("Water", panels[0], false);
		game.startText = Make ("StartText", panels[2]).AddComponent<Text> ();
		game.flourtext = Make ("MissionText", panels[4]).AddComponent<Text> ();
		game.checkPointLevel = Levels ("CheckPoint", 3);
		game.LandingZoneLevel = Levels ("LandingZone", 1);
		game.FinsihPointLevel = Levels ("FisnishPoint", 1);
		game.PeoplePointLevel = Levels ("People", 1);
		game.Fire_BoatPointLevel = Levels ("Fire_Boat", 2);
		// Spawn n sits at x = n × 1000, so level 3's spawn is positions[2], at x 3000.
		game.positions = Enumerable.Range (1, 10).Select (n => Make ("Spawn " + n, null, true, n * 1000)).ToArray ();
		game.Flour = Make ("FlourBag");
		game.Meat = Make ("GroceryBox");
		game.Water = Make ("WaterTank");
		game.foodInstatntiatePoint = Make ("DropPoint", null, true, 50);
		game.FoodCamera = Make ("FoodCamera", null, true, -50);
		game.Material1 = new Material ();
		game.Buttonaudiclip = new AudioClip { name = "button" };
		game.completeaudiclip = new AudioClip { name = "complete" };
		game.failaudiclip = new AudioClip { name = "fail" };
		game.CheckPointaudiclip = new AudioClip { name = "checkpoint" };
		// The field is not public, so it is set by reflection; if it is renamed, GetField returns
		// null and this line throws when the level is built.
		typeof (gamePlay).GetField ("_fuelDemage", BindingFlags.NonPublic | BindingFlags.Instance).SetValue (game, 1f);
	}

	// One hidden group a level; checkpoints show one at a time, the other points all at once.
	static GameObject Levels (string tag, int points) {
		// For Levels ("CheckPoint", 3) this builds CheckPoints, holding hidden groups CheckPoints
		// 1 to 10, each with CheckPoint 1 shown and CheckPoint 2 and 3 hidden.
		var all = Make (tag + "s");
		for (int n = 1; n <= 10; n++) {
			var group = Make (tag + "s " + n, all, false);
			for (int i = 0; i < points; i++) {
				var point = Make (tag + " " + (i + 1), group, i == 0 || tag != "CheckPoint");
				point.tag = tag;
				// The Collider is what the enter command passes to OnTriggerEnter.
				point.AddComponent<Collider> ();
			}
		}
		return all;
	}
}

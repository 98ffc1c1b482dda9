/*
 * Runs the example game through host.Run with text commands and checks the status line each
 * command returns, along with the objects host keeps, the saved PlayerPrefs and the captured
 * console output. The constructor captures console output, deletes the prefs file, restores the
 * time scale and loads the main menu, so every test begins from the same menu. Run chains several
 * commands and keeps only the last status line. Play opens the level select and loads a level.
 * Shown reports which children of a level's point group are active, by their 1-based numbers.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Cameras;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

// The engine's state is static: the tests run one after another, each from a fresh main menu with no
// saved progress, through the example's scenes and commands.
public class game_tests {

	/// <summary>
	/// Collects everything printed, so tests can count sounds such as "plays click" and "plays
	/// fail".
	/// </summary>
	readonly StringWriter log = new StringWriter ();

	public game_tests () {
		Console.SetOut (log);
		File.Delete (PlayerPrefs.file);
		Time.timeScale = 1;
		Application.LoadLevel (0);
		host.Run ("");
	}

	/// <summary>
	/// Each command still runs, but only the last status line is kept; with no lines the result is
	/// "".
	/// </summary>
	static string Run (params string[] lines) => lines.Aggregate ("", (_, line) => host.Run (line));

	static string Play (int level) => Run ("open LevelSelect", "LoadLevel " + level);

	/// <summary>
	/// Uses activeSelf, so points inside a hidden group still count; numbers are 1-based to match
	/// names like "CheckPoint 1".
	/// </summary>
	static int[] Shown (GameObject level) => Enumerable.Range (0, level.transform.childCount)
		.Where (i => level.transform.GetChild (i).gameObject.activeSelf).Select (i => i + 1).ToArray ();

	[Fact]
	public void PickingALevelStartsIt () {
		host.Run ("open LevelSelect");
		var loading = host.panels[1];
		gamePlay.coins = 50;
		// The level loads with Start and HUD shown and time frozen at 0 until the start panel is
		// closed.
		Assert.Equal ("Level 3 | panels: HUD Start | start: Drop  bags and Grossary Boxes  To Rescuee People | mission:  | score 0"
			+ " | fuel 100.00 bar 1.00 | buttons: | time 0", host.Run ("LoadLevel 3"));
		Assert.True (loading.activeSelf);
		Assert.Contains ("plays click", log.ToString ());
		var game = host.game;
		// Only the group for level 3 is shown in each of these point sets.
		foreach (var level in new[] { game.checkPointLevel, game.PeoplePointLevel, game.Fire_BoatPointLevel })
			Assert.Equal (new[] { 3 }, Shown (level));
		Assert.Equal (game.positions[2].transform.position, game.players.transform.position);
	}

	[Fact]
	public void UnlockAllLevelsOpensEveryLevelForGood () {
		const string all = "levels open: 1 2 3 4 5 6 7 8 9 10 | time 1";
		Assert.EndsWith ("levels open: 1 | time 1", host.Run ("open LevelSelect"));
		Assert.EndsWith (all, host.Run ("unlockAllLevels"));
		// The unlock is saved, so the list stays full after closing and reopening the level
		// select.
		Assert.EndsWith (all, Run ("Back", "open LevelSelect"));
		Assert.StartsWith ("Level 10 | panels: HUD Start |", host.Run ("LoadLevel 10"));
	}

	[Theory]
	[InlineData (1, "Transport Food and Luggage to Army Air base")]
	[InlineData (2, "Throw Water To Extinguish Fire andrescue people")]
	[InlineData (9, "Rescue people From Drowning Boats")]
	[InlineData (10, "Transport Rescued People to the Main Army Base")]
	public void EachKindOfLevelShowsItsStartTextAndFreezesTime (int level, string text) {
		var shown = Play (level);
		Assert.Contains ($"panels: HUD Start | start: {text} |", shown);
		Assert.EndsWith ("time 0", shown);
	}

	[Fact]
	public void LevelSelectOpensUpToTheLevelAfterTheSavedOneAndBackClosesIt () {
		// A saved level of 2 opens levels 1 to 3.
		PlayerPrefs.SetInt ("level", 2);
		Assert.EndsWith ("levels open: 1 2 3 | time 1", host.Run ("open LevelSelect"));
		Assert.StartsWith ("MainMenu | panels: |", host.Run ("Back"));
	}

	[Fact]
	public void FuelAndTextureRunOnGameTimeAndEmptyFuelFailsOnce () {
		Play (1);
		Assert.Contains ("fuel 100.00 bar 1.00", host.Run ("wait 1"));
		Assert.Matches ("panels: HUD \\|.*time 1$", host.Run ("startcross"));
		host.Run ("wait 10");
		var game = host.game;
		// startcross's own frame, the 500 wait frames and the wait command's frame give 502 frames
		// of 0.02 s, draining 10.04 fuel.
		Assert.Equal (100 - 0.02 * 502, game._currentHealth, 0.01);
		// The bar's fill stays above the fuel fraction while fuel drains, but has moved below
		// 0.99.
		Assert.InRange (game._healthBarForeground.fillAmount, game._currentHealth / 100 + 0.005, 0.99);
		// The texture offset grows at twice the fuel drain rate per frame.
		Assert.Equal (2 * 0.02 * 502, game.Material1.mainTextureOffset.y, 0.01);
		// Ninety more seconds empty the remaining fuel, which shows the Fail panel and freezes
		// time.
		Assert.Matches ("panels: Fail \\|.*time 0$", host.Run ("wait 90"));
		Run ("resumeButton", "wait 1");
		// Even after resuming and running another second, the fail sound plays only once.
		Assert.Single (Regex.Matches (log.ToString (), "plays fail"));
	}

	[Fact]
	public void TransportLevelFliesCheckpointsToTheFinishAndNextOpensTheNextLevel () {
		Run ("open LevelSelect", "LoadLevel 1", "startcross");
		var game = host.game;
		var checkpoints = game.checkPointLevel.transform.GetChild (0).gameObject;
		// Each checkpoint adds 50 to the score and to the saved coins, and shows the next
		// checkpoint.
		Assert.Contains ("score 50 |", host.Run ("enter CheckPoint"));
		Assert.Equal (new[] { 2 }, Shown (checkpoints));
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.Contains ("score 150 |", Run ("enter CheckPoint", "enter CheckPoint"));
		// After the third checkpoint none of this level's checkpoints is shown, and the landing
		// zone appears.
		Assert.Empty (Shown (checkpoints));
		Assert.Equal (new[] { 1 }, Shown (game.LandingZoneLevel));
		Assert.True (game.players.GetComponent<AeroplaneController> ().enabled);
		host.Run ("enter LandingZone");
		Assert.Equal (new[] { 1 }, Shown (game.FinsihPointLevel));
		Assert.Matches ("panels: HUD Complete \\|.*time 0$", host.Run ("enter FisnishPoint"));
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		// NextButton returns to the main menu with the level select open and the newly unlocked
		// level 2 listed.
		Assert.StartsWith ("MainMenu | panels: LevelSelect | levels open: 1 2 |", host.Run ("NextButton"));
	}

	[Fact]
	public void DropLevelHoldsThePlaneAndItsCountOfBothDropsWins () {
		Play (3);
		var shown = Run ("startcross", "enter CheckPoint", "enter CheckPoint", "enter CheckPoint");
		// On level 3, the third checkpoint opens the Mission panel and the flour and grocery
		// buttons.
		Assert.Contains ("panels: HUD Mission |", shown);
		Assert.Contains ("buttons: Flour Grocery |", shown);
		var game = host.game;
		var plane = game.players;
		Assert.All (new Behaviour[] { plane.GetComponent<AeroplaneController> (), plane.GetComponent<AeroplaneControlSurfaceAnimator> (),
			plane.GetComponent<AeroplanePropellerAnimator> (), plane.GetComponent<AeroplaneUserControl4Axis> (), game.myCamera.GetComponent<AutoCam> () },
			script => Assert.False (script.enabled));
		Assert.False (plane.GetComponent<Rigidbody> ().useGravity);
		Assert.Contains ("panels: HUD |", host.Run ("missioncross"));

		var camera = game.myCamera;
		// The camera's horizontal distance from the food camera, which a drop is expected to
		// shrink.
		float Gap () => camera.position.x - game.FoodCamera.transform.position.x;
		var gap = Gap ();
		host.Run ("FlourdropButtonFunction");
		Assert.InRange (Gap (), 1, gap - 1);
		// The dropped bag is cloned at the drop point and the camera follows it as its child.
		var bag = Engine.scene.Single (g => g.name == "FlourBag(Clone)");
		Assert.Equal (game.foodInstatntiatePoint.transform.position, bag.transform.position);
		Assert.Same (bag.transform, camera.parent);
		host.Run ("wait 2");
		// Two seconds later the bag is destroyed and the camera is detached again.
		Assert.False (bag);
		Assert.Null (camera.parent);

		// Three flour and three grocery drops in all; the win comes three seconds after the last
		// drop, not before.
		shown = Run ("FlourdropButtonFunction", "FlourdropButtonFunction", "MeatdropButtonFunction", "MeatdropButtonFunction", "MeatdropButtonFunction", "wait 2.9");
		Assert.Contains ("panels: HUD | ", shown);
		Assert.Contains ("buttons: |", shown);
		Assert.Contains ("panels: HUD Complete |", host.Run ("wait 0.1"));
		// With time frozen by the win, a long wait neither fails nor leaves the Complete panel.
		Assert.Matches ("panels: HUD Complete \\|.*time 0$", host.Run ("wait 100"));
	}

	[Fact]
	public void OneDropOverTheLevelsCountFails () {
		Play (3);
		Run ("startcross", "enter CheckPoint", "enter CheckPoint", "enter CheckPoint", "missioncross", "FlourdropButtonFunction", "FlourdropButtonFunction");
		// The third flour drop is still within the level's count; the fourth fails at once.
		Assert.DoesNotContain ("Fail", host.Run ("FlourdropButtonFunction"));
		Assert.Matches ("^Level 3 \\| panels: Fail \\|.*time 0$", host.Run ("FlourdropButtonFunction"));
	}

	[Fact]
	public void WaterLevelPutsOutTheFireAndWinsWithoutLoweringProgress () {
		PlayerPrefs.SetInt ("level", 5);
		Play (2);
		Assert.Contains ("buttons: Water |", Run ("startcross", "enter CheckPoint", "enter CheckPoint", "enter CheckPoint"));
		// The fire is the first point of level 2's Fire_Boat group.
		var fire = host.game.Fire_BoatPointLevel.transform.GetChild (1).GetChild (0).gameObject;
		// The fire goes out and the level completes two seconds after the water drop.
		Assert.DoesNotContain ("Complete", Run ("WaterdropButtonFunction", "wait 1.9"));
		Assert.True (fire.activeSelf);
		Assert.Contains ("Complete", host.Run ("wait 0.1"));
		Assert.False (fire.activeSelf);
		// Winning a level below the saved one leaves the saved level unchanged.
		Assert.Equal (5, PlayerPrefs.GetInt ("level"));
	}

	[Fact]
	public void BoatLevelWinsThreeSecondsAfterTheLastCheckpoint () {
		Play (9);
		// Level 9 completes three seconds after its third checkpoint, with no drop needed.
		Assert.DoesNotContain ("Complete", Run ("startcross", "enter CheckPoint", "enter CheckPoint", "enter CheckPoint", "wait 2.9"));
		Assert.Contains ("panels: HUD Complete |", host.Run ("wait 0.1"));
	}

	[Fact]
	public void PauseResumeRestartAndMainMenu () {
		Play (1);
		// Pause shows the Pause panel and freezes time, and resume restores both.
		Assert.Matches ("panels: Pause \\|.*time 0$", Run ("startcross", "GamePauseButton"));
		Assert.Matches ("panels: HUD \\|.*time 1$", host.Run ("resumeButton"));
		Assert.Contains ("score 50 |", host.Run ("enter CheckPoint"));
		// Restart reloads the level with the Start panel; the empty command runs one more frame
		// before the score is checked.
		Assert.StartsWith ("Level 1 | panels: HUD Start |", host.Run ("Restart"));
		Assert.Contains ("score 0 |", host.Run (""));
		Assert.StartsWith ("MainMenu | panels: |", host.Run ("MainMenu"));
	}
}

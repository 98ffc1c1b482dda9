using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one after another, each from a fresh main menu with no
// saved progress, through the example's scenes and commands.
public class game_tests {

	readonly StringWriter log = new StringWriter ();

	public game_tests () {
		Console.SetOut (log);
		File.Delete (PlayerPrefs.file);
		Time.timeScale = 1;
		Application.LoadLevel (0);
		host.Run ("");
	}

	static string Run (params string[] lines) => lines.Select (host.Run).Last ();

	static string Play (int level) => Run ("open LevelSelect", "LoadLevel " + level);

	static int[] Shown (GameObject level) => Enumerable.Range (0, level.transform.childCount)
		.Where (i => level.transform.GetChild (i).gameObject.activeSelf).Select (i => i + 1).ToArray ();

	[Fact]
	public void PickingALevelStartsIt () {
		host.Run ("open LevelSelect");
		var loading = host.panels[1];
		gamePlay.coins = 50;
		Assert.Equal ("Level 3 | panels: HUD Start | start: Drop  bags and Grossary Boxes  To Rescuee People | mission:  | score 0"
			+ " | fuel 100.00 bar 1.00 | buttons: | time 0", host.Run ("LoadLevel 3"));
		Assert.True (loading.activeSelf);
		Assert.Contains ("plays click", log.ToString ());
		var game = host.game;
		foreach (var level in new[] { game.checkPointLevel, game.PeoplePointLevel, game.Fire_BoatPointLevel })
			Assert.Equal (new[] { 3 }, Shown (level));
		Assert.Equal (game.positions[2].transform.position, game.players.transform.position);
	}

	[Fact]
	public void UnlockAllLevelsOpensEveryLevelForGood () {
		const string all = "levels open: 1 2 3 4 5 6 7 8 9 10 | time 1";
		Assert.EndsWith ("levels open: 1 | time 1", host.Run ("open LevelSelect"));
		Assert.EndsWith (all, host.Run ("unlockAllLevels"));
		Assert.EndsWith (all, Run ("Back", "open LevelSelect"));
		Assert.StartsWith ("Level 10 | panels: HUD Start |", host.Run ("LoadLevel 10"));
	}
}

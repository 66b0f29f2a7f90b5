/*
 * Checks the src scripts against the static PlayerPrefs and SceneManager: stats read when a scene
 * starts and written back, button answers applied once, the switch to GameOver, and the starting
 * values on a first run. Each test sets the static values it reads first, because they carry over
 * from earlier tests.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests {
	static readonly string[] Keys = { "Money", "Power", "Diplomacy", "Happiness", "Oscarton", "Theolonica", "Arydon", "OrderOfNight" };

	[Fact]
	public void PlayAsksForTheSceneByName () {
		SceneManager.sceneToLoad = null;
		new Play ().NewGameBtn ("Game");
		Assert.Equal ("Game", SceneManager.sceneToLoad);
	}

	[Fact]
	public void FirstUpdateShowsTheOpeningEventAndHudAndSavesEveryStat () {
		// Each key gets a different value, in Keys order, so a swapped key would show.
		int[] saved = { 120, 61, 42, 33, 1, 2, 3, 4 };
		for (int i = 0; i < Keys.Length; i++)
			PlayerPrefs.SetInt (Keys [i], saved [i]);
		GameMaster master = Scene.Load<GameMaster> ();
		// Start has already read the prefs; clearing them here means the checks below pass only if
		// Update writes every key back.
		Scene.ClearPrefs ();

		master.Update ();

		Assert.True (Scene.Text (master, "Act2").enabled);
		Assert.Equal (new[] { "61", "$120", "42%", "33%" }, Scene.Hud (master));
		for (int i = 0; i < Keys.Length; i++)
			Assert.Equal (saved [i], PlayerPrefs.GetInt (Keys [i], -1));
	}

	[Fact]
	public void AnAnswerIsAppliedOnceByTheNextUpdate () {
		Scene.SavePrefs (50, 100, 50, 50);
		GameMaster accepted = Scene.Load<GameMaster> ();
		AcceptButton accept = new AcceptButton { acceptedButton = accepted };
		accepted.Update ();
		accept.ButtonClick ();
		// A click alone changes nothing until the next Update.
		Assert.Equal (new[] { "50", "$100", "50%", "50%" }, Scene.Hud (accepted));
		// Clicking twice before Update still applies the answer once: +15 power and -50 money, not
		// double.
		accept.ButtonClick ();
		accepted.Update ();
		Assert.Equal (new[] { "65", "$50", "50%", "50%" }, Scene.Hud (accepted));
		Assert.False (Scene.Text (accepted, "Act2").enabled);

		Scene.SavePrefs (50, 100, 50, 50);
		GameMaster denied = Scene.Load<GameMaster> ();
		DeniedButton deny = new DeniedButton { deniedButton = denied };
		denied.Update ();
		deny.ButtonClick ();
		deny.ButtonClick ();
		denied.Update ();
		Assert.Equal (new[] { "35", "$100", "50%", "50%" }, Scene.Hud (denied));
	}

	[Fact]
	public void GameOverLoadsItsSceneAndSavesANewGame () {
		// With money at -15, the first Update is expected to ask for GameOver and reset the prefs
		// to 100, 50, 50, 50.
		Scene.SavePrefs (70, -15, 20, 10);
		SceneManager.sceneToLoad = null;
		GameMaster master = Scene.Load<GameMaster> ();

		master.Update ();

		Assert.Equal ("GameOver", SceneManager.sceneToLoad);
		Assert.Equal (new[] { 100, 50, 50, 50 }, new[] { PlayerPrefs.GetInt ("Money"), PlayerPrefs.GetInt ("Power"), PlayerPrefs.GetInt ("Diplomacy"), PlayerPrefs.GetInt ("Happiness") });
	}

	[Fact]
	public void StatisticsAndArydonShowTheSavedValues () {
		Scene.SavePrefs (7, 8, 9, 10);
		PlayerPrefs.SetInt ("Arydon", 11);

		Assert.Equal (new[] { "7", "$8", "9%", "10%" }, Scene.Hud (Scene.Load<Statistics> ()));
		// ArydonDiplomacy shows the Arydon key in its power text.
		Assert.Equal ("11", Scene.Text (Scene.Load<ArydonDiplomacy> (), "power").text);
	}

	[Fact]
	public void AFirstRunStartsFromTheStartingValues () {
		Scene.ClearPrefs ();
		GameMaster master = Scene.Load<GameMaster> ();

		master.Update ();

		Assert.Equal (new[] { "50", "$100", "50%", "50%" }, Scene.Hud (master));
		// The Arydon key is cleared here, so 300 is the value ArydonDiplomacy shows without a
		// saved one.
		Assert.Equal ("300", Scene.Text (Scene.Load<ArydonDiplomacy> (), "power").text);
	}
}

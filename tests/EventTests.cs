/*
 * Drives GameMaster directly, with stats saved through Scene.SavePrefs, and fixes its roll by
 * writing the private eventTrigger and answerNeeded fields, so each test chooses which event comes
 * up. The tests then step it with Update, answer with Accepted or Denied, and check which ActN
 * texts are enabled and what the HUD shows.
 */
using Xunit;

/// <summary>
/// GameMaster's events, with the roll set as Random.Range would set it.
/// </summary>
public class EventTests {
	/// <summary>
	/// The prefs are saved before Load because Load calls GameMaster's Start; money is 100 and
	/// diplomacy and happiness 50 in every test.
	/// </summary>
	static GameMaster Start (int power, int roll) {
		Scene.SavePrefs (power, 100, 50, 50);
		GameMaster master = Scene.Load<GameMaster> ();
		Roll (master, roll);
		return master;
	}

	static void Roll (GameMaster master, int roll) {
		Scene.Set (master, "eventTrigger", roll);
		Scene.Set (master, "answerNeeded", 1);
	}

	static bool AnyEventShown (GameMaster master) {
		// Act1 through Act23 are checked; true as soon as any one is enabled.
		for (int act = 1; act <= 23; act++)
			if (Scene.Text (master, "Act" + act).enabled)
				return true;
		return false;
	}

	[Fact]
	public void TheOpeningEventWaitsForItsAnswerAndThenEndsForGood () {
		GameMaster master = Start (50, 200);
		master.Update ();
		master.Update ();
		Assert.True (Scene.Text (master, "Act2").enabled);

		master.Accepted ();
		master.Update ();
		// The HUD order is power, money, diplomacy, happiness, so accepting moves power from 50 to
		// 65 and money from 100 to 50.
		Assert.Equal (new[] { "65", "$50", "50%", "50%" }, Scene.Hud (master));

		// The same roll again must not bring the opening event back.
		Roll (master, 200);
		master.Update ();
		Assert.False (Scene.Text (master, "Act2").enabled);
	}

	[Fact]
	public void TheArydonBandRollsAgainWhenItsConditionFails () {
		GameMaster master = Start (50, 170);
		// Capped at 100 frames so the test fails instead of hanging.
		for (int frame = 0; frame < 100 && !AnyEventShown (master); frame++)
			master.Update ();
		Assert.True (AnyEventShown (master));
		// At power 50, roll 170 never shows Act14; the last test shows it at power 40.
		Assert.False (Scene.Text (master, "Act14").enabled);
	}

	[Fact]
	public void AcceptingAct8LeadsToAct13 () {
		GameMaster master = Start (50, 100);
		master.Update ();
		master.Accepted ();
		master.Update ();
		master.Update ();
		Assert.False (Scene.Text (master, "Act8").enabled);
		Assert.True (Scene.Text (master, "Act13").enabled);
		Assert.Equal (new[] { "65", "$100", "50%", "40%" }, Scene.Hud (master));

		master.Accepted ();
		master.Update ();
		Assert.False (Scene.Text (master, "Act13").enabled);
		Assert.Equal (new[] { "70", "$100", "50%", "25%" }, Scene.Hud (master));
	}

	[Fact]
	public void DenyingAct14LeadsToWarWithArydon () {
		GameMaster master = Start (40, 170);
		master.Update ();
		master.Denied ();
		master.Update ();
		master.Update ();
		Assert.False (Scene.Text (master, "Act14").enabled);
		Assert.True (Scene.Text (master, "Act15").enabled);
		Assert.Equal (new[] { "40", "$100", "50%", "50%" }, Scene.Hud (master));

		master.Denied ();
		master.Update ();
		Assert.False (Scene.Text (master, "Act15").enabled);
		// Denying Act15 takes power from 40 to 15, money from 100 to 0 and diplomacy from 50 to
		// 35.
		Assert.Equal (new[] { "15", "$0", "35%", "50%" }, Scene.Hud (master));
		Assert.True ((bool) Scene.Get (master, "arydonWar"));
	}
}

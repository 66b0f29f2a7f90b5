/*
 * Drives a decision game: each frame Update either rolls a random event number or, while an answer
 * is pending, shows that event's Text and applies its stat changes once Accepted or Denied sets
 * answer. answerNeeded and answer are the state shared between those calls: a branch that consumes
 * an answer resets answer to 0 and, unless it chains to a follow-up Text, answerNeeded to 0, so
 * the next frame rolls again. After event handling, Update checks the loss thresholds, refreshes
 * the four stat labels and writes stats and faction powers to PlayerPrefs, which Start reads back.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Runs one event at a time: answerNeeded 0 rolls a new event, answerNeeded 1 waits for the answer (1
/// accept, 2 deny).
/// </summary>
public class GameMaster : MonoBehaviour {

	public Text Act1, Act2, Act3, Act4, Act5, Act6, Act7, Act8, Act9, Act10, Act11, Act12, Act13, Act14, Act15, Act16, Act17, Act18, Act19, Act20, Act21, Act22, Act23;
	public Text powerText, wealthText, diplomacyText, happinessText;
	public Button accept, deny;
	/// <summary>
	/// Starting values; Start replaces the four stats with saved PlayerPrefs values when those keys
	/// exist.
	/// </summary>
	int power = 50, wealth = 100, diplomacy = 50, happiness = 50, oscartonRelations = 50, theolonicaRelations = 50, arydonRelations = 20, orderOfNightRelations = 20;
	int oscartonPower = 25, theolonicaPower = 70, arydonPower = 300, orderOfNightPower = 600;
	/// <summary>
	/// Starts at 1 with eventTrigger 0, so the first frame skips the roll; 0 matches no numbered
	/// band and falls through to the Act2 branch.
	/// </summary>
	int answerNeeded = 1;
	/// <summary>
	/// aliveDaughter starts true on each new instance, since it is not stored in PlayerPrefs.
	/// </summary>
	bool oscartonWar, theolonicaWar, arydonWar, orderOfNightWar, aliveDaughter = true;
	/// <summary>
	/// eventTrigger selects the event band; answer is 0 while waiting, 1 after Accepted, 2 after
	/// Denied.
	/// </summary>
	int eventTrigger, answer;
	public Swipe ifSwiped;

	// Use this for initialization
	void Start () {
		// The second argument is the fallback for a missing key, so a first run keeps the field
		// initializers; wealth is stored under "Money".
		power = PlayerPrefs.GetInt ("Power", power);
		wealth = PlayerPrefs.GetInt ("Money", wealth);
		diplomacy = PlayerPrefs.GetInt ("Diplomacy", diplomacy);
		happiness = PlayerPrefs.GetInt ("Happiness", happiness);

		oscartonPower = PlayerPrefs.GetInt ("Oscarton", oscartonPower);
		theolonicaPower = PlayerPrefs.GetInt ("Theolonica", theolonicaPower);
		arydonPower = PlayerPrefs.GetInt ("Arydon", arydonPower);
		orderOfNightPower = PlayerPrefs.GetInt ("OrderOfNight", orderOfNightPower);
	}
	
	// Update is called once per frame
	public void Update () {
		if (answerNeeded == 0) {
			// Integer Random.Range excludes the upper bound, giving 1 to 349; values 1 to 180 fall
			// into twelve 15-wide event bands, and 181 to 349 reach the Act2 branch.
			eventTrigger = Random.Range (1, 350);
			answerNeeded = 1;
		} 
		// Not an else, so a roll made above is handled in the same frame and its Text is enabled
		// at once.
		if (answerNeeded == 1) {
			if (eventTrigger >= 1 && eventTrigger <= 15) {
				// Act1 appears only at power 50 or more; otherwise the roll is dropped and a new
				// one made next frame.
				if (power >= 50) {
					Act1.enabled = true;
					if (answer == 1) {
						wealth += 500;
						diplomacy += 15;
						Act1.enabled = false;
						answer = 0;
						oscartonRelations += 25;
						answerNeeded = 0;
						happiness += 15;
					} else if (answer == 2) {
						diplomacy -= 15;
						Act1.enabled = false;
						answer = 0;
						answerNeeded = 0;
					}
				} else {
					answer = 0;
					answerNeeded = 0;
				}
			} else if (eventTrigger > 15 && eventTrigger <= 30) {
				Act3.enabled = true;
				if (answer == 1) {
					wealth -= 75;
					power += 25;
					answer = 0;
					answerNeeded = 0;
					Act3.enabled = false;
				} else if (answer == 2) {
					power -= 35;
					answer = 0;
					answerNeeded = 0;
					Act3.enabled = false;
					happiness -=15;
				}
			} else if (eventTrigger > 30 && eventTrigger <= 45) {
				Act4.enabled = true;
				if (answer == 1) {
					wealth -= 75;
					diplomacy -= 10;
					answer = 0;
					answerNeeded = 0;
					Act4.enabled = false;
				} else if (answer == 2) {
					// Denying Act4 pays off only at power 75 or above; below that all four stats
					// drop, e.g. power 60 becomes 35 and happiness 50 becomes 25.
					if (power >= 75) {
						power += 15;
						wealth += 20;
						answer = 0;
						answerNeeded = 0;
						Act4.enabled = false;
						happiness -= 15;
					} else {
						power -= 25;
						wealth -= 75;
						diplomacy -= 25;
						answer = 0;
						answerNeeded = 0;
						Act4.enabled = false;
						happiness -= 25;
					}
				}
			} else if (eventTrigger > 45 && eventTrigger <= 60) {
				Act5.enabled = true;
				if (answer == 1) {
					wealth -= 25;
					Act5.enabled = false;
					answer = 0;
					answerNeeded = 0;
					happiness += 20;
				} else if (answer == 2) {
					power -= 15;
					Act5.enabled = false;
					answer = 0;
					answerNeeded = 0;
					happiness -= 20;
				}
			} else if (eventTrigger > 60 && eventTrigger <= 75) {
				Act6.enabled = true;
				if (answer == 1) {
					power -= 20;
					diplomacy += 15;
					answer = 0;
					answerNeeded = 0;
					Act6.enabled = false;
					happiness += 25;
				} else if (answer == 2) {
					power += 15;
					diplomacy -= 15;
					answer = 0;
					answerNeeded = 0;
					Act6.enabled = false;
					happiness -= 30;
				}
			} else if (eventTrigger > 75 && eventTrigger <= 90) {
				Act7.enabled = true;
				if (answer == 1) {
					power -= 15;
					happiness += 25;
					answer = 0;
					answerNeeded = 0;
					Act7.enabled = false;
				} else if (answer == 2) {
					happiness -= 20;
					answer = 0;
					answerNeeded = 0;
					Act7.enabled = false;	
				}
			} else if (eventTrigger > 90 && eventTrigger <= 105) {
				// After Act8's accept, its follow-up Act13 takes the next answer.
				Act8.enabled = !Act13.enabled;
				if (Act13.enabled) {
					if(answer == 1) {
						Act13.enabled = false;
						power += 5;
						happiness -= 15;
						answerNeeded = 0;
						answer = 0;
					} else if(answer == 2) {
						Act13.enabled = false;
						power -= 15;
						diplomacy -= 15;
						answerNeeded = 0;
						answer = 0;
					}
				} else if (answer == 1) {
					power += 15;
					happiness -= 10;
					answer = 0;
					Act8.enabled = false;
					Act13.enabled = true;
				} else if (answer == 2) {
					power -= 30;
					happiness += 5;
					answer = 0;
					answerNeeded = 0;
					Act8.enabled = false;
				}
			} else if (eventTrigger > 105 && eventTrigger <= 120) {
				Act9.enabled = true;
				if (answer == 1) {
					wealth += 300;
					power -= 15;
					diplomacy += 25;
					happiness -= 10;
					Act9.enabled = false;
					theolonicaRelations += 15;
					answer = 0;
					answerNeeded = 0;
				} else if (answer == 2) {
					diplomacy -= 10;
					happiness += 5;
					Act9.enabled = false;
					theolonicaRelations -= 15;
					answer = 0;
					answerNeeded = 0;
				}
			} else if (eventTrigger > 120 && eventTrigger <= 135) {
				Act10.enabled = true;
				if (answer == 1) {
					wealth += 500;
					diplomacy += 20;
					power += 15;
					Act10.enabled = false;
					answer = 0;
					answerNeeded = 0;
				} else if (answer == 2) {
					wealth += 500;
					diplomacy += 20;
					power += 15;
					Act10.enabled = false;
					answer = 0;
					answerNeeded = 0;
				}
			} else if (eventTrigger > 135 && eventTrigger <= 150) {
				Act11.enabled = true;
				if (answer == 1) {
					power += 25;
					happiness -= 10;
					wealth += 15;
					diplomacy +=5;
					Act11.enabled = false;
					answer = 0;
					answerNeeded = 0;
				} else if (answer == 2) {
					happiness += 5;
					power -= 5;
					Act11.enabled = false;
					answerNeeded = 0;
					answer = 0;
				}
			} else if (eventTrigger > 150 && eventTrigger <= 165) {
				Act12.enabled = true;
				if (answer == 1) {
					wealth -= 250;
					power += 35;
					answerNeeded = 0;
					answer = 0;
					Act12.enabled = false;
				} else if (answer == 2) {
					answerNeeded = 0;
					answer = 0;
					Act12.enabled = false;
				}
			} else if (eventTrigger > 165 && eventTrigger <= 180) {
				// Outside this condition the event is skipped and a new one rolled next frame.
				if(arydonRelations <= 30 && power <= 40){
					// After Act14's deny, its follow-up Act15 takes the next answer.
					Act14.enabled = !Act15.enabled;
					if(Act15.enabled) {
						if(answer == 1) {
							power -= 25;
							wealth -= 100;
							diplomacy -= 15;
							answerNeeded = 0;
							answer = 0;
							arydonWar = true;
							Act15.enabled = false;
						} else if (answer == 2) {
							power -= 25;
							wealth -= 100;
							diplomacy -= 15;
							answerNeeded = 0;
							answer = 0;
							arydonWar = true;
							Act15.enabled = false;
						}
					} else if(answer == 1) {
						wealth -= 100;
						answerNeeded = 0;
						answer = 0;
						Act14.enabled = false;
					} else if(answer == 2) {
						answer = 0;
						Act14.enabled = false;
						Act15.enabled = true;
					}
				} else {
					answer = 0;
					answerNeeded = 0;
				}
			} else if (aliveDaughter) {
				Act2.enabled = true;
				if (answer == 1) {
					wealth -= 50;
					power += 15;
					answer = 0;
					answerNeeded = 0;
					Act2.enabled = false;
					aliveDaughter = false;
				} else if (answer == 2) {
					power -= 15;
					answer = 0;
					answerNeeded = 0;
					Act2.enabled = false;
					aliveDaughter = false;
				}
			} else {
				// Once Act2 is used, such rolls are discarded and rerolled next frame.
				Act2.enabled = false;
				answerNeeded = 0;
				answer = 0;
			}
		}

		// Checked every frame after the event; e.g. wealth 50 minus Act3's 75 gives -25, which is
		// at or below -15 and ends the game.
		if (wealth <= -15 || power <= -20 || happiness <= -25) {
			// These reset values are what the PlayerPrefs writes below store, since Update carries
			// on after LoadScene returns.
			power = 50;
			wealth = 100;
			diplomacy = 50;
			happiness = 50;
			SceneManager.LoadScene ("GameOver");
		}

		powerText.text = power.ToString ();
		wealthText.text = "$" + wealth.ToString ();
		diplomacyText.text = diplomacy.ToString () + "%";
		happinessText.text = happiness.ToString () + "%";

		// Written every frame, so Start and any scene reading these keys see the latest values.
		PlayerPrefs.SetInt ("Money", wealth);
		PlayerPrefs.SetInt ("Power", power);
		PlayerPrefs.SetInt ("Diplomacy", diplomacy);
		PlayerPrefs.SetInt ("Happiness", happiness);
		PlayerPrefs.SetInt ("Oscarton", oscartonPower);
		PlayerPrefs.SetInt ("Theolonica", theolonicaPower);
		PlayerPrefs.SetInt ("Arydon", arydonPower);
		PlayerPrefs.SetInt ("OrderOfNight", orderOfNightPower);
	}

	/// <summary>
	/// Called by AcceptButton; the pending event reads answer on the next Update.
	/// </summary>
	public void Accepted () {
		answer = 1;
	}
	/// <summary>
	/// Called by DeniedButton; the pending event reads answer 2 as a deny.
	/// </summary>
	public void Denied () {
		answer = 2;
	}
}

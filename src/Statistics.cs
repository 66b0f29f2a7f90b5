/*
 * Shows the four stats GameMaster saved to PlayerPrefs, formatted the same way as GameMaster's
 * labels, once at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistics : MonoBehaviour {

	public Text powerText, wealthText, diplomacyText, happinessText;
	int power, wealth, diplomacy, happiness;


	void Start () {
		// With no default given, a missing key reads as 0.
		power = PlayerPrefs.GetInt ("Power");
		wealth = PlayerPrefs.GetInt ("Money");
		diplomacy = PlayerPrefs.GetInt ("Diplomacy");
		happiness = PlayerPrefs.GetInt ("Happiness");

		powerText.text = power.ToString ();
		wealthText.text = "$" + wealth.ToString ();
		diplomacyText.text = diplomacy.ToString () + "%";
		happinessText.text = happiness.ToString () + "%";

	}
	
	void Update () {
	
	}
}

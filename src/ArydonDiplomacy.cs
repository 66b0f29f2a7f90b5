/*
 * Shows the Arydon power saved in PlayerPrefs in a label at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArydonDiplomacy : MonoBehaviour {
	public Text power, relations, war;
	int arydonPower;

	// Use this for initialization
	void Start () {
		arydonPower = PlayerPrefs.GetInt ("Arydon");

		power.text = arydonPower.ToString ();
	}
}

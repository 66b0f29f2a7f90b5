/*
 * Passes a UI button click to GameMaster as an accept answer.
 */
using UnityEngine;

public class AcceptButton : MonoBehaviour {
	public GameMaster acceptedButton;

	public void ButtonClick(){
		acceptedButton.Accepted ();
	}
}

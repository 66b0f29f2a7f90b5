/*
 * Passes a UI button click to GameMaster as a deny answer.
 */
using UnityEngine;

public class DeniedButton : MonoBehaviour {

	public GameMaster deniedButton;

	public void ButtonClick(){
		deniedButton.Denied ();	
	}
}

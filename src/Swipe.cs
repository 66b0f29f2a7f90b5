/*
 * Holds swipe direction and speed; both swipe handlers are empty.
 */
using UnityEngine;

public class Swipe : MonoBehaviour {
	private Vector2 direction;
	private float speed;

	public void SwipedRight() {
		
	}
	public void SwipedLeft() {
		
	}

}

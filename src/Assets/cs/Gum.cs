/*
 * Sets the character controller's onGump flag while the Player-tagged collider is inside this
 * trigger, and clears it on exit.
 */
using UnityEngine;

public class Gum : MonoBehaviour {

	
	public Character character;
	// Use this for initialization
	void Start () {
		// Depends on a scene object named exactly "Character".
		character = GameObject.Find("Character").GetComponent<Character>();
	}
	
	void OnTriggerEnter2D(Collider2D collider){
		if(collider.tag.Equals("Player")){
			character.controller.onGump = true;
		}
	}

	void OnTriggerExit2D(Collider2D collider){
		if(collider.tag.Equals("Player")){
			character.controller.onGump = false;
		}
	}

	void Update () {
	}
}

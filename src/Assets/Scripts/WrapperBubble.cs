/*
 * When the Player enters the bubble, it optionally sends "Activate" to notifyToGameObject. It then
 * moves the character to the bubble's position under the bubble's parent, sets the run state,
 * stops the controller and destroys itself. Update releases a wrapped character the same way on a
 * new touch.
 */
using UnityEngine;

public class WrapperBubble : MonoBehaviour {
	public Transform notifyToGameObject;
	private GameLogic gameLogic;
	private Character character;
	private bool characterWrapped;
	private bool used;
	
	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
	// Update is called once per frame
	void Update () {
		// On the first touch that begins while the character is wrapped, it resets the run state
		// and destroys the bubble.
		if (characterWrapped && gameLogic.inputManager.touchBegan) {
			character.SetMoveRunState();
			character.controller.Stopped();
			characterWrapped = false;
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter2D(Collider2D collider) {
		if (used)
			return;
		if (collider.gameObject.tag.Equals("Player")) {
			used = true;
			characterWrapped = true;
			if (notifyToGameObject)
				notifyToGameObject.gameObject.SendMessage("Activate");
			
			character = GameObject.Find("Character").GetComponent<Character>();
			// The bubble must have a parent; the character then moves with that parent.
			character.transform.parent = transform.parent.transform;
			character.transform.position = transform.position;
			character.SetMoveRunState();
			character.controller.Stopped();
			// The object is removed only after the current frame ends.
			Destroy(gameObject);
		}
	}
}

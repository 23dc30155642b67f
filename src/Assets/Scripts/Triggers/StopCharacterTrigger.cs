/*
 * Any collider entering, with no tag check, disables input, sets game logic idle and destroys the
 * trigger object.
 */
using UnityEngine;

public class StopCharacterTrigger: MonoBehaviour
{
	private void Start()
	{
		
	}	
			
	
	private void OnTriggerEnter2D (Collider2D collider)
	{
		GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		gameLogic.inputManager.SetInactive();
		gameLogic.SetIdleState();
		Destroy(this.gameObject);
	}

	private void Update () {
	}
}

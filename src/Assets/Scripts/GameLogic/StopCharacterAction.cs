/*
 * Disables input and puts GameLogic in its idle state at start, then ends and destroys itself on
 * the first work call.
 */
using UnityEngine;

public class StopCharacterAction : GameAction 
{
	public StopCharacterAction()
	{}

	override public void init () 
	{
		GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		gameLogic.inputManager.SetInactive();
		gameLogic.SetIdleState();
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

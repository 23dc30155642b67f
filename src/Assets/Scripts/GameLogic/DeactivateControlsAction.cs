/*
 * Disables player input when the action starts, then ends and destroys itself on the first work
 * call.
 */
using UnityEngine;

public class DeactivateControlsAction : GameAction 
{
	// Use this for initialization
	override public void init () 
	{
		GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		gameLogic.inputManager.SetInactive();
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

/*
 * At start, points the camera at the character, enables input and puts GameLogic in its runner
 * state; ends on the first work call.
 */
using UnityEngine;

public class StartCharacterAction : GameAction 
{
	// Use this for initialization
	override public void init () 
	{
		GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		gameLogic.gameCamera.target = gameLogic.character.transform;
		gameLogic.inputManager.SetActive();
		gameLogic.SetRunnerState();
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

/*
 * Holds its game action open until the game logic is in archer mode and the current archer zone
 * has no enemies left. On termination it destroys its own object.
 */
using UnityEngine;

public class CheckForAcherZoneCompletionAction : GameAction 
{
	private GameLogic gameLogic;
	
	// Use this for initialization
	override public void init () 
	{
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	override protected bool onWork()
	{
		FSMState<GameLogic> currentState = gameLogic.FSM.currentState;
		if(currentState is GameLogicArcherState)
		{
			GameLogicArcherState archerState = currentState as GameLogicArcherState;
			// Returns true only when this count is exactly zero; in any other state the action
			// keeps waiting.
			int enemyCount = gameLogic.GetEnemyCountForZoneId(archerState.archerZoneId);
			if(enemyCount == 0)
				return true;
		}
		return false;
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

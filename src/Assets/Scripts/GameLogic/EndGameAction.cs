/*
 * On its first work call, tells the GameLogic object the level is complete, then finishes and
 * destroys itself.
 */
using UnityEngine;

public class EndGameAction : GameAction 
{

	// Use this for initialization
	override public void init () 
	{	}

	override protected bool onWork()
	{
		GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		gameLogic.LevelComplete();
		return true;
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

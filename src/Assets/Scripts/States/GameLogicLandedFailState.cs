/*
 * On entering the failed-landing state, switches the input manager off.
 */
using UnityEngine;

public class GameLogicLandedFailState : FSMState<GameLogic>
{
	public override void Enter ()
	{
		Owner.inputManager.SetInactive();
	}
}

/*
 * On entering the landed state, switches the input manager off.
 */
using UnityEngine;

public class GameLogicLandedState : FSMState<GameLogic>
{
	public override void Enter ()
	{
		Owner.inputManager.SetInactive();
	}
}

/*
 * On entry, puts the character into its idle movement state.
 */
using UnityEngine;

public class GameLogicIdleState : FSMState<GameLogic>
{
	public override void Enter ()
	{
		Owner.character.SetMoveIdleState();
	}
}

/*
 * On launch, hides the power bar, launches the character and makes the camera follow it
 * vertically.
 */
using UnityEngine;

public class GameLogicLaunchedState : FSMState<GameLogic>
{
	public override void Enter ()
	{
		Owner.HidePowerBar();
		Owner.character.SetLaunchedState();
		Owner.gameCamera.target = Owner.character.transform;
		Owner.gameCamera.followOnY = true;
	}
}

/*
 * On entry, enables input, starts the run and follows the character; each frame, meters become
 * metersToAdd plus whole units run from the start x.
 */
using UnityEngine;

public class GameLogicRunnerState : FSMState<GameLogic>
{
	public override void Enter ()
	{
		Owner.inputManager.SetActive();
		Owner.character.SetMoveRunState();
		Owner.gameCamera.target = Owner.character.transform;
	}
	
	public override void Execute ()
	{
		Owner.meters = GameLogic.metersToAdd + (int)(Owner.character.transform.position.x - Owner.characterInitXPos);
	}
}

/*
 * On entering the level-complete state, it stops input and the character, plays the level-complete
 * sound once without looping, hides the stamina and score GUI, and spawns the level-complete
 * message with its points counter.
 */
using UnityEngine;

public class GameLogicLevelCompleteState : FSMState<GameLogic>
{
	public override void Enter ()
	{
		Owner.inputManager.SetInactive();
		Owner.character.controller.Stopped();
		Owner.character.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
		
		if(Owner.festejo) {
			Owner.character.SetFestejoState();
		}
		
		Owner.musicController._audio.clip = Owner.levelCompleteSound;
		Owner.musicController._audio.loop = false;
		Owner.musicController._audio.Play();
		
		Owner.HideGUIStaminaBar();
		Owner.HideGUIScore();
		
		Transform levelCompleteMessage = Instantiate(Owner.levelCompleteMessagePrefab, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
		levelCompleteMessage.parent = null;
		// A negative points total shows as 0.
		levelCompleteMessage.GetComponentInChildren<PointsCounter>().totalPoints = Mathf.Max(Owner.getStat(LevelStats.POINTS_KEY), 0);
	}
}

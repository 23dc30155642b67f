/*
 * Diamond pickup. Each instance counts itself into LevelStats.totalDiamonds on start and pulses
 * its scale until collected. On a successful consume it adds stamina (outside bonus mode), score,
 * a combo hit, a sound, an effect and an optional named game event.
 */
using UnityEngine;

public class DiamondPowerUp : PowerUpBase {

	public int score = 200;
	public string foodEventName = string.Empty;
	// Use this for initialization

	protected override void onStart(){
		base.onStart ();
		LevelStats.totalDiamonds++;
		SetState (States.staticState);
		// The 0.1 second ping-pong loop runs for the object's life, so the diamond keeps pulsing.
		iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.2f, "y", 0.1f, "easeType", "easeInQuad", "time", 0.1f,"looptype", "pingPong"));
	}

	public override bool consume (){
		bool isActuallyConsumed = base.consume ();
		// When the base refuses consumption, none of the rewards below are applied.
		if (!isActuallyConsumed) {			
			return isActuallyConsumed;
		}
		if (!_gameLogic.isBonus) {
			_gameLogic.guiStamina.ChangeStamina (0.12f);
		}
		_gameLogic.AddScore (score, true, transform.position);
		_gameLogic.comboDetector.ItemCollected ();
		gameLogic.character.DropEatSound ();
		CreateConsumeEffect ();
		// An empty foodEventName means no event is raised.
		if (!string.IsNullOrEmpty (foodEventName)) _gameLogic.gameEventsSystem.NewEvent (foodEventName);
		return isActuallyConsumed;
	}
}

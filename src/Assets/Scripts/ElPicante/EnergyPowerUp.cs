/*
 * Collectible that adds itself to the static diamond total at start; its first consume awards
 * points, plays its sound and collected animation, and adds stamina.
 */
using UnityEngine;

public class EnergyPowerUp : PowerUpBase
{
	public tk2dSpriteAnimator anim;
	
	protected override void onStart()
	{
		anim = gameObject.GetComponentInChildren<tk2dSpriteAnimator>();
		LevelStats.totalDiamonds++;
	}
		
	public override bool consume()
	{
		if(isConsumed) {
			return false;
		}
		
		isConsumed = true;
		_gameLogic.AddPoints(pointValue); 
		onPlayAudioClip();
		anim.Play ("collected");
		
		_gameLogic.guiStamina.ChangeStamina(0.05f);		
		
		return true;
	}

}

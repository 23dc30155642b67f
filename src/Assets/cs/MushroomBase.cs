using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Mushroom whose sprite steps down through damage states as its energy drops. It ends the game
/// when destroyed.
/// </summary>
public class MushroomBase : DestroyableBase {
	public SpriteRenderer spriteRenderer;
	/// <summary>
	/// Indexed from 0 to currentDamageState, so it needs at least five sprites.
	/// </summary>
	public List<Sprite> spriteList = new List<Sprite>();

	
	private int totalDamageStates = 4;
	public int currentDamageState = 4;

	void Update(){
	}

	public virtual void InitObject(){
		_gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		SetEnergyToFull();
		UpdateImage();
	}

	void UpdateImage(){
		spriteRenderer.sprite = spriteList[currentDamageState];
	}

	public override void HandleHit()
	{
		float health = currentEnergy/maximumEnergy;
		// For example, at 50 of 100 energy this gives 0.5 * 4 = 2, so state 2. At 60 it gives 2.4,
		// rounded up to 3.
		float damageState =  health*totalDamageStates;
		// Only lowers the state, so the image never shows healing.
		if(damageState < currentDamageState){
			currentDamageState =  Mathf.CeilToInt(damageState);
			UpdateImage();	
		}
	}

	public override void HandleDestroy()
	{
		currentDamageState =  0;
		UpdateImage();
		gameLogic.GameOver();
	}

}

	/*
	 * A one-hit enemy: Start sets current and maximum energy to 0.1 before InitObject. On
	 * destruction it frees any carried DiamondPowerUp into its mobile state, awards points, plays
	 * the explosion and sound, and may report itself to the game logic.
	 */
	using UnityEngine;

public class Bubble : EnemyBase {
	
	public Transform objectInsidePrefab;
	
	void Start() {
		currentEnergy = 0.1f;
		maximumEnergy = 0.1f;
		InitObject();
	}

	public override void HandleDestroy () {
		
		
		if ((objectInsidePrefab) && (objectInsidePrefab.GetComponent<DiamondPowerUp>())) {
			DiamondPowerUp diamond = objectInsidePrefab.GetComponent<DiamondPowerUp>();
			diamond.gameObject.transform.parent = null;
			diamond.SetState(PowerUpBase.States.mobileState);
			
		}
		
		_gameLogic.AddPoints(pointValue,true,new Vector2(gameObject.transform.position.x,gameObject.transform.position.y));
		
		CreateExplotion();
		DestroyedSound();
		if (notifyDestroyedObject) {
			_gameLogic.ObjectDestroyed(this);
		}
		
	}
	
	
	
		
}

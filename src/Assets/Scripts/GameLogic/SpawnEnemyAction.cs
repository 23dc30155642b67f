/*
 * Counts time until delay has passed, then spawns one unparented copy of the enemy prefab at this
 * object's position. The copy is tagged with zoneId so zone enemy counts include it.
 */
using UnityEngine;

public class SpawnEnemyAction : GameAction 
{
	public EnemyBase enemyToSpawn;
	public float delay;
	public int zoneId = 0;

	// Use this for initialization
	override public void init () 
	{	}
	
	float timeElapsed = 0.0f;

	override protected bool onWork()
	{
		timeElapsed += Time.deltaTime;
		// The comparison is strict, so with a delay of 0 the spawn happens on the first call with
		// a positive deltaTime.
		if(timeElapsed > delay)
		{
			Transform enemy = Instantiate(enemyToSpawn.transform, transform.position,Quaternion.identity) as Transform;
			enemy.parent = null;
			EnemyBase enemyBase = enemy.GetComponent<EnemyBase>();
			enemyBase.zoneId = zoneId;
			return true;
		}
		return false;
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

/*
 * Reports unfinished until waitingTime seconds of frame time have passed, then destroys its own
 * object.
 */
using UnityEngine;

public class DelayAction : GameAction 
{
	public float waitingTime;

	// Use this for initialization
	override public void init () 
	{	}
	
	float timeElapsed = 0.0f;

	override protected bool onWork()
	{
		timeElapsed += Time.deltaTime;
		// Strictly greater: with waitingTime 0.5 and 0.2 s frames, it finishes on the third call
		// (0.6).
		if(timeElapsed > waitingTime)
			return true;
		return false;
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

/*
 * Puts the NaveSapo object in its idle state at start, then ends and destroys itself on the first
 * work call.
 */
using UnityEngine;

public class StopReySapoAction : GameAction 
{
	public StopReySapoAction()
	{}
		
	override public void init () 
	{
		NaveSapo naveSapo = GameObject.Find("NaveSapo").GetComponent<NaveSapo>();
		naveSapo.SetIdleState();
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

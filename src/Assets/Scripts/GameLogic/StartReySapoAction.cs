/*
 * Calls SetPersuitState on the NaveSapo object at start, then ends and destroys itself on the
 * first work call.
 */
using UnityEngine;

public class StartReySapoAction : GameAction 
{
	public StartReySapoAction()
	{}

	override public void init () 
	{
		NaveSapo naveSapo = GameObject.Find("NaveSapo").GetComponent<NaveSapo>();
		naveSapo.SetPersuitState();
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

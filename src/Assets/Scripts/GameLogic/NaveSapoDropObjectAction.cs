/*
 * Has the NaveSapo object drop its object at start, then ends and destroys itself on the first
 * work call.
 */
using UnityEngine;

public class NaveSapoDropObjectAction : GameAction 
{
	NaveSapo _naveSapo;

	// Use this for initialization
	override public void init () 
	{
		_naveSapo = GameObject.Find("NaveSapo").GetComponent<NaveSapo>();
		_naveSapo.DropObject();
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

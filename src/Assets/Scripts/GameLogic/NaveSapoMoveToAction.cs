/*
 * Moves the NaveSapo object to this object's position with an iTween tween, and finishes only once
 * the tween's completion callback has fired.
 */
using UnityEngine;

public class NaveSapoMoveToAction : GameAction 
{
	NaveSapo _naveSapo;
	bool _isDone;
	public float time = 1.0f;
	public string easeType = "easeInOutCubic";

	// Use this for initialization
	override public void init () 
	{
		_naveSapo = GameObject.Find("NaveSapo").GetComponent<NaveSapo>();
		// Floating is switched off and the idle state set before the tween starts moving the
		// object.
		_naveSapo.isFloating = false;
		_naveSapo.SetIdleState();
		iTween.MoveTo(_naveSapo.gameObject, iTween.Hash("position", transform, 
		                                                           "time", time, 
		                                                           "easeType", easeType,
		                                                           "oncomplete","onTweenComplete",
		                                                           "oncompletetarget", gameObject));
	}

	public void onTweenComplete () 
	{
		// iTween calls this by name through oncomplete on this object, so renaming it leaves
		// _isDone false.
		_isDone = true;
	}

	override protected bool onWork () 
	{
		return _isDone;
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

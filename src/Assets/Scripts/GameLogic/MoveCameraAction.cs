/*
 * Tweens the game camera to this object's position after an initial delay, then waits before
 * finishing and destroying itself. One timer serves both phases: _timeToCount first holds delay,
 * then stayTime.
 */
using UnityEngine;

public class MoveCameraAction : GameAction {

	public float delay = 0.0f;
	public float animationTime = 2.0f;
	public float stayTime = 0.0f;

	public string easeType = "easeInOutCubic";
	// Use this for initialization
	override public void init () 
	{
		_gameLogic = GameObject.Find ("GameLogic").GetComponent<GameLogic> ();
		_timeToCount = delay;
	}

	float _timeToCount = 0;
	float _timeElapsed = 0;

	bool _tweenStarted = false;

	GameLogic _gameLogic;

	void startTween()
	{
		_tweenStarted = true;
		_gameLogic.gameCamera.updateEnabled = false;
		_gameLogic.gameCamera.target = null;
		iTween.MoveTo(_gameLogic.gameCamera.GetComponent<Camera>().gameObject, iTween.Hash("position", transform, 
		                                                           "time", animationTime, 
		                                                           "easeType", easeType));
    }

	override protected bool onWork()
	{
		_timeElapsed += Time.deltaTime;
		if(_timeElapsed > _timeToCount)
		{
			if(!_tweenStarted)
			{
				startTween();
				// _timeElapsed is not reset here, so stayTime is measured from the action's start.
				// With delay 1 and stayTime 3, the tween starts after 1 s and work finishes once
				// total time passes 3 s, not 4.
				_timeToCount = stayTime;
				return false;
			}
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

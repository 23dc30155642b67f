/*
 * Adds an ActionSequence at start that shares this trigger's action list, and activates it when
 * the actionsTarget transform enters, optionally disabling input first.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionSequenceTrigger : MonoBehaviour
{
	public List<GameAction> actions = new List<GameAction>();
	
	public Transform actionsTarget;
	private ActionSequence actionSequence;
	public bool lockControls = false;
	
	private void Start()
	{
		actionSequence = gameObject.AddComponent<ActionSequence>();
		actionSequence.actions = actions;
	}
	
	private void OnTriggerEnter2D(Collider2D collider)
	{
		// Entries while the sequence runs, or from any other transform, are ignored.
		if(actionSequence.isActive || collider.transform != actionsTarget) {
			return;
		}
		
		if(lockControls) {
			GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
        	gameLogic.inputManager.SetInactive();
		}
		
		if(actions.Count > 0) {
			actionSequence.isActive = true;
		} else {
			// An empty list has nothing to run, so the trigger object is removed instead; input
			// stays disabled if lockControls was set.
			Destroy(this.gameObject); //delete itself
		}
	}
}

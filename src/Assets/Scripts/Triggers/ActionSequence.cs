/*
 * While active, runs the actions in turn: each is initialised once, then its work is called every
 * frame until it returns true. After the last action, the index returns to 0 and the sequence
 * deactivates.
 */
using UnityEngine;
using System.Collections.Generic;

public class ActionSequence : MonoBehaviour
{
	public List<GameAction> actions = new List<GameAction>();
	public bool isActive = false;
	public int currentAction = 0;
	private bool actionStarted = false;
	
	private void Update()
	{
		if(!isActive) {
			return;
		}
		
		if(!actionStarted) {
			actionStarted = true;
			actions[currentAction].init();
		}
		
		if(actions[currentAction].work()) {
			actionStarted = false;
			if(++currentAction == actions.Count) {
				currentAction = 0;
				isActive = false;
			}
		}
	}
}

/*
 * Destroys any game object named exactly "Rabit" when its collider enters this trigger.
 */
using System;
using UnityEngine;

public class DestroyRabitTrigger : MonoBehaviour
{
	public GameObject gameLogicGO;
	public GameLogic gameLogic;
	
	private void Start()
	{
		
	}
			
	
	private void OnTriggerEnter2D (Collider2D collider)
	{
		if(collider.gameObject.name.Equals("Rabit")) {
			Destroy(collider.gameObject);
		}
	}

	private void Update () {
	}
}

/*
 * Calls Die on the Character component of any Player-tagged collider entering the trigger; Start
 * caches GameLogic found by object name.
 */
using System;
using UnityEngine;

public class TriggerDeath : MonoBehaviour
{
	public GameObject gameLogicGO;
	public GameLogic gameLogic;
	
	private void Start()
	{
		gameLogicGO = GameObject.Find("GameLogic");
		gameLogic = gameLogicGO.GetComponent("GameLogic") as GameLogic;
	}
	
	private void OnTriggerEnter2D (Collider2D collider)
	{
		if(collider.gameObject.tag.Equals("Player")) {
			collider.gameObject.GetComponent<Character>().Die();
		}
	}

	private void Update () {
	}
}

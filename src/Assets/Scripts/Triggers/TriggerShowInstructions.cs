/*
 * On the first Player-tagged contact, enables and initialises the linked EndlessGameModuleManager,
 * deactivates this trigger, and optionally calls GoFaster. GameLogic is found through the object
 * named "GameLogic".
 */
using System;
using UnityEngine;

public class TriggerShowInstructions : MonoBehaviour
{
	public bool goFaster = false;
	
	public GameObject gameLogicGO;
	public GameLogic gameLogic;
	
	private bool used = false;
	
	public EndlessGameModuleManager gameModuleManager;
	
	private void Start()
	{
		gameLogic = GameObject.Find ("GameLogic").GetComponent<GameLogic>();
	}
	
	private void OnTriggerEnter2D (Collider2D collider)
	{
		if(used) {
			return;
		}
		
		if(collider.gameObject.tag.Equals("Player")) {
			// The used flag keeps the trigger spent even if its GameObject is switched back on.
			used = true;
			gameModuleManager.gameObject.SetActive (true);
			gameModuleManager.Init();
			
			this.gameObject.SetActive(false);
			
			if(goFaster) {
				gameLogic.GoFaster();
			}
		}
	}

	private void Update () {
	}
}

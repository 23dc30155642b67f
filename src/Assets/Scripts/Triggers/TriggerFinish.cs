/*
 * When a Player-tagged collider enters, disables character input, copies the festejo flag to game
 * logic and completes the level.
 */
using System;
using UnityEngine;

public class TriggerFinish : MonoBehaviour
{
	public bool festejo = false;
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
			if(festejo) {
				gameLogic.character.inputManager.SetInactive();
				gameLogic.festejo = festejo;
				gameLogic.LevelComplete();
			} else {
				gameLogic.character.inputManager.SetInactive();
				gameLogic.festejo = festejo;
				gameLogic.LevelComplete();
				// Without festejo, the camera also retargets to this trigger's transform, after
				// LevelComplete has run.
				gameLogic.gameCamera.target = transform;
			}
		}
	}

	private void Update () {
	}
}

/*
 * When a Player-tagged collider enters, points the game logic's camera at that object and applies
 * this trigger's x and y offsets and z depth, reversing target-free setups such as the archer
 * state's.
 */
using System;
using UnityEngine;

public class SetCameraToCharacterTrigger : MonoBehaviour
{
	private GameObject gameLogicGO;
	private GameLogic gameLogic;
	
	public float cameraZ = -29;
	public float cameraXOffset = 0.25f;
	public float cameraYOffset = 0.35f;
	
	private void Start()
	{
		gameLogic = UnityEngine.Object.FindObjectOfType<GameLogic>();
	}
	
	private void OnTriggerEnter2D (Collider2D collider)
	{		
		if(collider.gameObject.tag.Equals("Player")) {
			gameLogic.gameCamera.target = collider.gameObject.transform;
			gameLogic.gameCamera.setCameraOffset(cameraXOffset, cameraYOffset);
			gameLogic.gameCamera.setGoalZ(cameraZ);
		}
	}

	private void Update () {
	}
}

/*
 * Points the game camera at the object named by targetString and sets its offset and goal depth at
 * start, then ends on the first work call.
 */
using UnityEngine;

public class SetCameraToCharacterAction : GameAction 
{
	public Vector2 cameraOffset = new Vector2 (0.15f,0.35f);
	public float cameraZ = -96f;
	public string targetString = "Character";
	// Use this for initialization
	override public void init () 
	{
		GameLogic gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		// Needs an active object with that name, because GameObject.Find returns null otherwise.
		Transform target = GameObject.Find(targetString).transform;
		gameLogic.gameCamera.target = target;
		gameLogic.gameCamera.setCameraOffset(cameraOffset.x, cameraOffset.y);
		gameLogic.gameCamera.setGoalZ (cameraZ);
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

/*
 * In init, passes this object's X and Y, together with cameraZ, as the camera point for archer
 * mode to GameLogic.SetArcherState. The other archer settings go in the same call.
 */
using UnityEngine;

public class StartArcherModeAction : GameAction 
{
	public int zoneId = 0;

	GameLogic gameLogic;
	public Vector2 cameraOffset = new Vector2 (0.5f,0.5f);
	public float cameraZ = -96f;
	public bool arrowFollowCamera = true;
	public float maxCameraZoomOut = -50f;
	
	// Use this for initialization
	override public void init () 
	{
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		// Only X and Y are taken from this transform; the camera depth always comes from cameraZ.
		gameLogic.SetArcherState(arrowFollowCamera, zoneId, new Vector3 (transform.position.x, transform.position.y,  cameraZ), cameraOffset, maxCameraZoomOut);
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

/*
 * Game-logic state that on entry enables input, puts the character in attack idle and detaches the
 * main camera from its target, steering it to fixed offset, position and depth fields.
 */
using UnityEngine;

public class GameLogicArcherState : FSMState<GameLogic>
{
	public int archerZoneId;
	public Vector3 archerStateCameraPosition;
	public Vector2 archerStateCameraOffset;
	public bool arrowFollowCamera = true;
	public float maxCameraZoomOut = -50f;
	private bool objectiveComplete;
	
	private void MessageOnState()
	{
		// Finds the object by exact name; DontRequireReceiver means no error when nothing handles
		// OnArcherState.
		GameObject go = GameObject.Find("Rabit");
		if(go) {
			go.gameObject.SendMessage("OnArcherState", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void EnemyDestroyed(EnemyBase enemy)
	{
		if(enemy.zoneId == archerZoneId) {
		}
	}

	public override void Enter ()
	{
		Owner.inputManager.SetActive();
		Owner.character.SetAttackIdleState();
			
		setupCamera();
	}
	
	public override void Exit ()
	{
	}
	
	private void setupCamera()
	{
		GameCamera camera = Camera.main.GetComponent("GameCamera") as GameCamera;
		camera.target = null;
		camera.setCameraOffset(archerStateCameraOffset.x, archerStateCameraOffset.y);
		// The Vector3 field packs the goal: x and y go to setGoalPosition, z to setGoalZ.
		camera.setGoalPosition(archerStateCameraPosition.x, archerStateCameraPosition.y);
		camera.setGoalZ(archerStateCameraPosition.z);
	}
}

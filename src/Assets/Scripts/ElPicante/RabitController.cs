/*
 * Turns the screen position of each new touch reported by GameLogic's InputManager into a world
 * point and stores its x and y in finalPos.
 */
using UnityEngine;

public class RabitController : MonoBehaviour
{
	public Rabit rabit;
	private GameLogic gameLogic;
	
	public Vector2 finalPos;
	public Vector3 leftLimit;
	public Vector3 rightLimit;
	
	private void Start ()
	{
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
	private void Update ()
	{
		if(gameLogic.inputManager.touchBegan) {
			Vector3 touchScreenPos = new Vector3(gameLogic.inputManager.touchPos.x, gameLogic.inputManager.touchPos.y, 0);
			Vector3 touchWorldPos = Camera.main.ScreenToWorldPoint(touchScreenPos);
			// Assigning the Vector3 to the Vector2 field drops z and keeps only x and y.
			finalPos = touchWorldPos;
			Debug.Log("FINAL POS:" + touchScreenPos + "-" + touchWorldPos);
		}

	}
}

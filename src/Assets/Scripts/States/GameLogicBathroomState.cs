/*
 * Game-logic state that on entry shifts the camera offset, enables input, hides the stamina bar
 * and sets the character's bath state, then shows the power bar once after 0.3 seconds.
 */
using UnityEngine;

public class GameLogicBathroomState : FSMState<GameLogic>
{
    public GameCamera gameCamera;
    public float timeElapsed;
	private bool powerActive;
	private float timeToShowPowerBar = 0.3f;
	
	public override void Enter()
    {
        gameCamera = Camera.main.GetComponent("GameCamera") as GameCamera;
        // Only x changes; y is passed back as the camera's current cameraYOffset.
        gameCamera.setCameraOffset(0.38f, gameCamera.cameraYOffset);
        
        Owner.inputManager.SetActive();
		
		Owner.HideGUIStaminaBar();
		
		Owner.character.SetBathState();

    }

    public override void Execute()
    {
        timeElapsed += Time.deltaTime;
		
		if(!powerActive && timeElapsed > timeToShowPowerBar) {
			powerActive = true;
			Owner.ShowPowerBar();
		}
    }

    public override void Exit()
    {
    }
}

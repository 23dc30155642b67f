/*
 * Freezes the character in an attack-idle pose and waits for a touch on its touch area, then hands
 * control to CharacterAttackAimState. Enter marks the owner as attacking and disables its
 * controller, and Exit undoes both, so leaving this state by any path restores normal movement.
 */
using UnityEngine;

public class CharacterAttackIdleState : FSMState<Character>
{
    public bool stateChanged;
  

    AudioSource audioWosh;
    AudioSource audioScream;
    

    public CharacterAttackIdleState()
    {
    }

    public override void Enter()
    {
        Owner.onAttack = true;
        Owner.controller.SetInactive();
        Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        Owner.anim.Play("attack_idle");
    }

   
    public override void Execute()
    {
        // Velocity is zeroed every frame, not only in Enter, so physics cannot move the character
        // while it waits.
        Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        if (Owner.inputManager.touchBegan)
        {
            Ray touchRay = Camera.main.ScreenPointToRay(Input.mousePosition);


            RaycastHit touchRayHit = new RaycastHit();
            // The camera is moved to the archer framing on any touch, before the hit test on the
            // touch area decides whether to change state.
            setupCamera();
            if (Owner.touchArea.gameObject.GetComponent<Collider>().Raycast(touchRay, out touchRayHit, 1000000))
            {
                // A new aim-state component is added to this game object on each successful touch,
                // and that instance is passed to FSM.ChangeState.
                FSM.ChangeState(gameObject.AddComponent<CharacterAttackAimState>());
            }
        }
    }

    public override void Exit()
    {
        Owner.onAttack = false;
        Owner.controller.SetActive();
    }

    void setupCamera()
    {
        GameCamera gameCamera = (GameCamera)Camera.main.GetComponent("GameCamera");
        
        // Requires the game logic's current state to be a GameLogicArcherState; for any other
        // state the as cast gives null.
        GameLogicArcherState glas = Owner.gameLogic.FSM.currentState as GameLogicArcherState;

        Vector3 cameraPosition = glas.archerStateCameraPosition;
        Vector2 cameraOffset = glas.archerStateCameraOffset;


        gameCamera.target = null;
        gameCamera.setCameraOffset(cameraOffset.x , cameraOffset.y);
        gameCamera.setGoalPosition(cameraPosition.x, cameraPosition.y);
        gameCamera.setGoalZ(cameraPosition.z);
    }
}

/*
 * Runs the character's archer-preparation phase. Enter freezes the controller and physics and
 * plays the "prepare_attack" clip, whose completion moves the owner into its attack-idle state.
 * While the phase lasts, each touch that begins moves the main camera to the framing stored on the
 * game logic's archer state. Exit detaches the completion callback and gives the body back to
 * physics.
 */
using UnityEngine;

public class CharacterPrepareArcherState : FSMState<Character>
{
    public InputManager inputManager;

    public CharacterPrepareArcherState()
    {
        inputManager = InputManager.instance;
    }

    public override void Enter()
    {
        this.Owner.controller.SetInactive();
        this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        this.Owner.anim.Play("prepare_attack");
        // Assigning the handler replaces any earlier one, so only this state reacts when the clip
        // finishes.
        this.Owner.anim.AnimationCompleted = PrepareCompleteDelegate;
    }

    void PrepareCompleteDelegate(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        this.Owner.SetAttackIdleState();
    }

    public override void Execute()
    {
        if (this.Owner.inputManager.touchBegan)
        {
            setupCamera();
        }
    }

    public override void Exit()
    {
        // Cleared so that clips played after this state ends do not call SetAttackIdleState again.
        this.Owner.anim.AnimationCompleted = null;
        this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }

    void setupCamera()
    {
        GameCamera gameCamera = Camera.main.GetComponent("GameCamera") as GameCamera;
        // The "as" cast yields null unless the game logic's current state is a
        // GameLogicArcherState, so this expects the archer state to be active.
        GameLogicArcherState state = this.Owner.gameLogic.FSM.currentState as GameLogicArcherState;
        Vector3 finalPosition = state.archerStateCameraPosition;
        Vector2 finalOffset = state.archerStateCameraOffset;
        gameCamera.target = null;
        gameCamera.setCameraOffset(finalOffset.x, finalOffset.y);
        gameCamera.setGoalPosition(finalPosition.x, finalPosition.y);
        gameCamera.setGoalZ(finalPosition.z);
    }
}

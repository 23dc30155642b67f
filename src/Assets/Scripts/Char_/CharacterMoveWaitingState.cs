/*
 * Holds the character stopped. Enter calls the controller's Stopped. Exit brings physics and
 * control back: it reactivates the controller, zeroes the velocity, resets the landed trigger,
 * makes the body non-kinematic and reenables the trigger.
 */
using UnityEngine;

public class CharacterMoveWaitingState : FSMState<Character>
{
    public InputManager inputManager;

    public CharacterMoveWaitingState()
    {
        inputManager = InputManager.instance;
    }

    public override void Enter()
    {
       
        this.Owner.controller.Stopped();
    }

    public override void Execute()
    {
        if (this.inputManager.touchBegan)
        {
        }
    }

    public override void Exit()

    {
        this.Owner.controller.SetActive();
        this.Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        this.Owner.controller.landedTrigger.Reset();
        this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        this.Owner.controller.landedTrigger.enabled = true;
    }
}

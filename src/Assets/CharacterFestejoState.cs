/*
 * Disables the controller, makes the body kinematic and plays festejo2 on Enter; Exit restores
 * physics but leaves the controller inactive.
 */
using UnityEngine;

public class CharacterFestejoState : FSMState<Character>
{
    public InputManager inputManager;
    public CharacterFestejoState()
    {
        // InputManager.instance is read once, when the state object is constructed.
        this.inputManager = InputManager.instance;
    }

    public override void Enter()
    {
        Owner.controller.SetInactive();
        Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        Owner.anim.Play("festejo2");
    }

   
    public override void Execute()
    {
        if (inputManager.touchBegan)
        {
        }
    }

    public override void Exit()
    {
        Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
    }
}

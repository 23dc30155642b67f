/*
 * Holds the character in place for the bath sequence. Enter moves the extra-meters display, loops
 * the fuerza voice clip, deactivates the controller and landed trigger, and plays the bath
 * animation. Exit stops the voice, makes the body non-kinematic, reactivates the controller,
 * zeroes the velocity and reenables the trigger.
 */
using UnityEngine;

public class CharacterMoveBathState : FSMState<Character>
{
    public InputManager inputManager;

    int baile1Counts;
    int baile2Counts;

    bool isRight = true;

    public CharacterMoveBathState()
    {
        inputManager = InputManager.instance;
    }

    public override void Enter()
    {

        this.Owner.extraMetersGUI.MoveRight();

        this.Owner.audioVoice.clip = this.Owner.fuerzaAudioClip;
        this.Owner.audioVoice.loop = true;
        this.Owner.audioVoice.Play();

        this.Owner.controller.SetInactive();
        this.Owner.controller.landedTrigger.enabled = false;

        // A kinematic Rigidbody2D is no longer moved by gravity or collisions, so the character
        // stays where the bath began.
        this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;

        this.Owner.anim.Play("bath");
    }


    public override void Execute()
    {

    }

    public override void Exit()
    {
        this.Owner.audioVoice.Stop();
        this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
        this.Owner.controller.SetActive();
        this.Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
        this.Owner.controller.landedTrigger.enabled = true;
    }
}

/*
 * Idles the character with a looping dance. Enter deactivates the controller, disables and resets
 * the landed trigger, makes the body kinematic and starts baile1. Two completion callbacks take
 * turns. Each replays its own clip until it has finished three times, then clears both counters
 * and hands over to the other clip. Exit clears the callback before anything else, so no dance
 * clip restarts after the state ends. It then restores the controller, velocity, trigger and body.
 */
using UnityEngine;

public class CharacterMoveIdleState : FSMState<Character>
{
    public InputManager inputManager;

    int baile1Counts;
    int baile2Counts;

    bool isRight = true;

    public CharacterMoveIdleState()
    {
        inputManager = InputManager.instance;
    }

    public override void Enter()
    {
        this.Owner.controller.SetInactive();
            this.Owner.controller.landedTrigger.enabled = false;
            this.Owner.controller.landedTrigger.Reset();
     

        this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;

            this.Owner.anim.Play("baile1");
            this.Owner.anim.AnimationCompleted = OnBaile1Complete;
    }


    void OnBaile1Complete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        baile1Counts++;

        // The count goes 1, 2, 3. At 3 both counters reset to 0 and baile2 starts with its own
        // handler, so the cycle is three baile1 followed by three baile2.
        if(baile1Counts == 3)
        {
            baile2Counts = 0;
            baile1Counts = 0;
            this.Owner.anim.Play("baile2");
            this.Owner.anim.AnimationCompleted = OnBaile2Complete;
            return;
        }

        this.Owner.anim.Play("baile1");
        this.Owner.anim.AnimationCompleted = OnBaile1Complete;
    }


    void OnBaile2Complete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        baile2Counts++;

        if (baile2Counts == 3)
        {
            baile2Counts = 0;
            baile1Counts = 0;
            this.Owner.anim.Play("baile1");
            this.Owner.anim.AnimationCompleted = OnBaile1Complete;
            return;
        }

        this.Owner.anim.Play("baile2");
        this.Owner.anim.AnimationCompleted = OnBaile2Complete;
    }

    public override void Execute()
    {
    }

    public override void Exit()
    {
        this.Owner.anim.AnimationCompleted = null;
        this.Owner.controller.SetActive();
            this.Owner.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
            this.Owner.controller.landedTrigger.Reset();
            this.Owner.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            this.Owner.controller.landedTrigger.enabled = true;
    }
}

/*
 * Plays the hit reaction that ends the run. Enter plays the ouch sound, a rumble, a pow effect 3
 * units ahead and the hit clip, with the controller disabled, and hooks the clip-complete
 * callback. If the character has landed when the clip ends, it finishes at once. Otherwise
 * hit_falling plays, and Execute applies its own gravity until landing. FinishAnimation can be
 * reached from that callback, from Execute or from OnCollision. It stops the body, plays hitbirds
 * and sets game over.
 */
using UnityEngine;

public class CharacterMoveDamageState : FSMState<Character>
{
    float stateTime =1f;
    float stateTimeElasped;

    float timeToChangeEnable = 0.03f;

    public InputManager inputManager;
    bool isOn;
    float lastEnableChange;


    bool isFalling;
    bool animationFinish;

    public CharacterMoveDamageState()
    {

    }

    public override void Enter()
    {
        this.Owner.audioVoice.clip = this.Owner.ouchSound;
        this.Owner.audioVoice.pitch = 1;
        this.Owner.audioVoice.Play();

        this.Owner.gameLogic.gameCamera.DoRumble(10,0.15f);

        this.Owner.controller.FartingOff();
        this.Owner.controller.enabled = false;
        this.Owner.anim.Play("hit");

        Vector2 powPos = Owner.gameObject.transform.position;
        powPos.x += 3;

        Owner.ShowPowAnimation(powPos);        
        Owner.anim.AnimationCompleted = OnAnimationHitComplete;
    }

    void OnAnimationHitComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
    {
        if (this.Owner.controller.landedTrigger.isLanded)
        {
            FinishAnimation();
        }else
        {
            isFalling = true;
            this.Owner.anim.Play("hit_falling");
        }
    }

    void FinishAnimation()
    {
        // Landing detection and a collision at near-zero vertical speed can both arrive. This
        // guard stops the velocity reset, the animation and game over from running twice.
        if (animationFinish)return;

        animationFinish = true;
        this.Owner.GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
        this.Owner.anim.Play("hitbirds");
        this.Owner.gameLogic.SetGameOverState();

    }

    public override void Execute()
    {
        if (animationFinish)
        {
            this.Owner.GetComponent<Rigidbody2D>().isKinematic = false;
            return;
        }

        if(isFalling)
        {
            if (this.Owner.controller.landedTrigger.isLanded)
            {
                FinishAnimation();
            }
        }

        ApplyGravity(); 
    }

    public void OnCollision(Collision2D collision)
    {
        // A vertical speed between -1 and 1 counts as resting on something. For example, -0.5
        // finishes the state, while -3 during the fall does not.
        if(this.Owner.GetComponent<Rigidbody2D>().velocity.y >= -1 && 
            this.Owner.GetComponent<Rigidbody2D>().velocity.y <= 1)
        {
        FinishAnimation();
        }
    }

   

    public override void Exit()
    {
        Time.timeScale = 1f;
    }



    void ApplyGravity()
    {
        Vector2 currentSpeed = gameObject.GetComponent<Rigidbody2D>().velocity;

        // Adds 80 units per second squared of downward speed. At 60 calls per second that is about
        // 1.33 per call.
        currentSpeed.y -= 80 * Time.deltaTime;

        gameObject.GetComponent<Rigidbody2D>().velocity = currentSpeed;
    }

}

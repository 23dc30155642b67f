/*
 * Runs a short horizontal dash attack. Enter sets onAttack, creates the explosion, plays both
 * sounds and the powerup animation, and disables the controller. Each FixedUpdate rumbles the
 * camera and forces a constant rightward velocity with no vertical part. After 0.7 seconds it
 * returns to the run state. Exit stops the audio, clears onAttack and particles, and reenables the
 * controller at max speed.
 */
using UnityEngine;

public class CharacterMoveAttackState : FSMState<Character>
{
    float attackTime = 0.7f;
    float finalAttackSpeed;
    float timeElapsed;
    public CharacterIsLandedDetector landedDetector;

    public CharacterMoveAttackState()
    {

    }

    public override void Enter()
    {
        // The dash speed is taken once, when the state is entered. If the max speed is 20, the
        // dash runs at 38 for the whole attack, even if the max speed changes later.
        finalAttackSpeed = this.Owner.controller.GetMaxSpeed() + 18;
        this.Owner.onAttack = true;
        this.Owner.CreateExplotion();
        this.Owner.audioWosh.clip = this.Owner.attachScream;
        this.Owner.audioWosh.pitch = 1;
        this.Owner.audioWosh.Play();
        this.Owner.audioVoice.clip = this.Owner.superFartAudioClip;
        this.Owner.audioVoice.Play();
        this.Owner.controller.FartingOff();
        this.Owner.particleSystem.enableEmission = true;
        this.Owner.controller.enabled = false;
        this.Owner.anim.StopAndResetFrame();
        this.Owner.anim.Play("powerup");
        this.Owner.HideEatAnim();
        this.landedDetector = this.Owner.controller.landedTrigger;
    }

    void FixedUpdate()
    {
        this.Owner.gameLogic.gameCamera.DoRumble(4, 0.3f);
        // Inside FixedUpdate, Time.deltaTime gives the fixed physics step, so the 0.7-second limit
        // is counted in physics time.
        timeElapsed += Time.deltaTime;

        this.Owner.GetComponent<Rigidbody2D>().velocity = new Vector2(finalAttackSpeed, 0);

        this.Owner.ShowEatAnim();

        if (timeElapsed > attackTime)
        {
            this.Owner.SetMoveRunState();
            this.Owner.controller.SetSpeedToMax();
        }
    }


    public override void Execute()
    {

    }

    public override void Exit()
    {
        this.Owner.audioWosh.Stop();
        this.Owner.audioVoice.Stop();
        this.Owner.onAttack = false;
        this.Owner.particleSystem.enableEmission = false;
        this.Owner.controller.enabled = true;
        this.Owner.controller.SetSpeedToMax();
    }
}

/*
 * Pushes the character straight up after a launch. Enter records the start position, starts
 * particles, the propulsado animation, sounds and a camera rumble, and deactivates the controller.
 * Each Update reports the height climbed as whole meters, cuts the vertical speed by 40 per second
 * and writes it to the Rigidbody2D, then calls SetParachuteState once that speed is at or below
 * zero.
 */
using UnityEngine;

public class CharacterLaunchedState : FSMState<Character>
{
    float timeElapsed;
    float attackTime = 0.3f;
    public CharacterIsLandedDetector landedDetector;
    Vector3 initPos;
    Vector2 currentPos;

    private float speedY = 80;

    public CharacterLaunchedState()
    {

    }

    public override void Enter()
    {
        initPos = this.Owner.transform.position;

        this.Owner.particleSystem.enableEmission = true;
        this.Owner.anim.Play("propulsado");
        this.Owner.controller.SetInactive();
        this.Owner.audioWosh.clip = this.Owner.superFartAudioClip;
        this.Owner.audioWosh.Play ();
        this.Owner.audioVoice.clip = this.Owner.gritoFartAudioClip;
        this.Owner.audioVoice.loop = false;
        this.Owner.audioVoice.Play();
        this.Owner.gameLogic.gameCamera.setCameraOffset(0.5f, 0.2f);
        this.Owner.gameLogic.gameCamera.DoRumble(4, 2);
        this.landedDetector = this.Owner.controller.landedTrigger;
        // The start speed comes from launchPow. With launchPow 1 it starts at 90 and Update brings
        // it to zero after 2.25 seconds. With launchPow 0 it starts at 40 and lasts 1 second.
        speedY = 40 + 50 * Owner.gameLogic.launchPow;

    }

    void Update()
    {
        float total = this.transform.position.y - initPos.y;

        this.Owner.gameLogic.flyMeters =(int) total;

        timeElapsed += Time.deltaTime;

        speedY -= 40*Time.deltaTime;
        this.Owner.GetComponent<Rigidbody2D>().velocity = new Vector2(0, speedY);

        if (speedY <= 0)
        {
            this.Owner.SetParachuteState();
        }
    }


    public override void Execute()
    {

    }

    public override void Exit()
    {
        this.Owner.particleSystem.enableEmission = false;
    }
}

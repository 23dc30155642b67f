/*
 * Lowers the character under a parachute and decides how the landing ends. Enter shows the
 * parachute, stops the camera following on X, changes the camera offset, plays the parachute clip
 * and sets the game-over state. Each Update lets the vertical speed fall by 5 per second until it
 * reaches the cap of -13, and leaves the horizontal speed as it is. A collision with a
 * floor-tagged collider moves to the landed and idle states if the collider is named
 * landingTarget, and to the death state otherwise.
 */
using System;
using UnityEngine;

public class CharacterParachuteState : FSMState<Character>
{
    float attackTime = 0.3f;
    private float maxSpeedY = -13;
    float timeElapsed;
    public CharacterIsLandedDetector landedDetector;
    private Transform rightTrigger;
    private Transform leftTrigger;

    private Vector2 newSpeed = new Vector2();
    private Vector2 currentSpeed = new Vector2();

    public CharacterParachuteState()
    {

    }

    public override void Enter()
    {
        this.Owner.ShowParachute();
        this.Owner.gameLogic.gameCamera.followOnX = false;

        this.Owner.gameLogic.gameCamera.setCameraOffset(0.5f, 0.7f);
        this.Owner.anim.Play("paracaidas");

        this.landedDetector = this.Owner.controller.landedTrigger;

        this.Owner.audioWosh.clip = this.Owner.parachuteAudioClip;
        this.Owner.audioWosh.Play();

        this.Owner.gameLogic.SetGameOverState();

        rightTrigger = this.Owner.gameLogic.gameCamera.rightTrigger.transform;
        leftTrigger = this.Owner.gameLogic.gameCamera.leftTrigger.transform;
    }

    void Update()
    {
        timeElapsed += Time.deltaTime;
        currentSpeed = this.Owner.GetComponent<Rigidbody2D>().velocity;
        newSpeed = this.Owner.GetComponent<Rigidbody2D>().velocity;

        // Once the fall reaches -13 or faster, the speed is clamped. For example, -20 becomes -13,
        // so the descent stays steady.
        if(currentSpeed.y <= maxSpeedY)
        {
            newSpeed.y = maxSpeedY;
        }else
        {
            newSpeed.y -= 5 * Time.deltaTime;
        }

        this.Owner.GetComponent<Rigidbody2D>().velocity = newSpeed;
    }

    public void OnCollision(Collision2D collision)
    {
        if (collision.collider.tag.Equals("floor"))
        {
            if (collision.collider.name.Equals("landingTarget"))
            {
                this.Owner.gameLogic.SetLandedState();
                this.Owner.gameLogic.character.SetMoveIdleState();
            }else
            {
                this.Owner.SetDeathState();
            }
        }
    }

    public override void Execute()
    {

    }

    public override void Exit()
    {
        this.Owner.HideParachute();
    }
}

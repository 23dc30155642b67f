/*
 * Stops and freezes the character and plays the hitbirds animation, then, once timeToDestroy
 * seconds (1 by default) have passed, tells the game logic to switch to game over.
 */
using UnityEngine;

public class CharacterDeathState : FSMState<Character>
{
    public bool stateChanged;
    public float timeToDestroy = 1.0f;
    public float timeElapsed;

    public CharacterDeathState()
    {
    }

    public override void Enter()
    {
        Owner.controller.SetInactive();
        Owner.controller.Stopped();
        Owner.GetComponent<Rigidbody2D>().isKinematic = true;
        Owner.anim.Play("hitbirds");
    }

    public void Update()
    {
        timeElapsed += Time.deltaTime;
        // stateChanged makes SetGameOverState run only once, even though Update keeps firing after
        // the timer passes.
        if (!stateChanged && timeElapsed > timeToDestroy)
        {
            stateChanged = true;
            Owner.gameLogic.SetGameOverState();
        }
    }

    public override void Exit()
    {
    }
}

/*
 * Parks the owner. Enter makes its Rigidbody2D kinematic, so physics stops moving it, and halts
 * its animations.
 */
using UnityEngine;

public class GlotomInactiveState : FSMState<Glotom>
{
    public GlotomInactiveState()
    {
    }

    public override void Enter()
    {
        GetComponent<Rigidbody2D>().isKinematic = true;
        Owner.animations.Stop();
    }

    void Update()
    {

    }

    public override void Exit() { }
}

/*
 * Lets the owner fall under physics with its animation stopped. When it hits an object named
 * Mushroom, it stores that object's MushroomBase as its target and switches to the eat state.
 */
using UnityEngine;
public class GlotomFallState : FSMState<Glotom>
{
    public GlotomFallState()
    {
    }

    public override void Enter()
    {
        GetComponent<Rigidbody2D>().isKinematic = false;
        Owner.animations.Stop();
    }

    void Update()
    {

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.name.Equals("Mushroom"))
        {
            Owner._attackingMushroom = collision.gameObject.GetComponent<MushroomBase>();
            Owner.SetState(Glotom.States.eat);
        }
    }

    public override void Exit() { }
}

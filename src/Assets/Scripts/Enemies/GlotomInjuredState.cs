/*
 * Entered when a Glotom is hit. It awards the enemy's points and plays its death clip at once,
 * then gives the body physics with a small sideways push and a spin.
 */
using UnityEngine;

public class GlotomInjuredState : FSMState<Glotom>
{
    public GlotomInjuredState()
    {
    }

    public override void Enter()
    {
        Owner.gameLogic.AddPoints(Owner.pointValue, true, gameObject.transform.position);
        Owner.animations.Play("glotom_die");

        GetComponent<Rigidbody2D>().isKinematic = false;

        // The Vector3 is converted to a Vector2, dropping z.
        GetComponent<Rigidbody2D>().velocity = new Vector3(10, 0, 0);
        GetComponent<Rigidbody2D>().AddTorque(-100f);
    }

    void Update()
    {

    }

    public override void Exit() { }
}

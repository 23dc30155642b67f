/*
 * Eating state. Enter makes the body kinematic and plays glotom_eating. Each Update then deals
 * 0.0001 damage to the attacked mushroom, and switches to inactive once the mushroom's damage
 * state is 0.
 */
using UnityEngine;

public class GlotomEatState : FSMState<Glotom>
{
    public GlotomEatState()
	{
	}

	public override void Enter()
	{
        GetComponent<Rigidbody2D>().isKinematic = true;
        Owner.animations.Play("glotom_eating");
	}

    void Update()
    {
        if (Owner._attackingMushroom.currentDamageState == 0)
        {
            Owner.SetState(Glotom.States.inactive);
        }else
        {
            Owner._attackingMushroom.Damage(0.0001F);
        }
    }

	public override void Exit()
	{
	}
}

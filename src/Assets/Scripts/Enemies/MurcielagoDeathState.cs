	/*
	 * Entering death plays the die clip, makes the bat a spinning trigger that falls under
	 * gravity, and reports it destroyed. After more than three seconds of its own Update, the
	 * GameObject is destroyed.
	 */
	using UnityEngine;

public class MurcielagoDeathState : FSMState<Murcielago>
{
	public override void Enter()
	{
		Owner.animations.Play("die");
		Owner.GetComponent<Rigidbody2D>().gravityScale = 1f;
		Owner.GetComponent<Collider2D>().isTrigger = true;
		Owner.GetComponent<Rigidbody2D>().fixedAngle = false;
		Owner.GetComponent<Rigidbody2D>().AddTorque(20f);
		Owner.GetComponent<Rigidbody2D>().velocity = new Vector2(0f,-3f);
		Owner.gameLogic.ObjectDestroyed(Owner);
	}
	
	float stateTime;

	private void Update()
	{
		stateTime+= Time.deltaTime;
		if (stateTime > 3f) {
			Destroy(Owner.gameObject);
		}
	}
	
	public override void Exit() {
		
	}
}

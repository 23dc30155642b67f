	/*
	 * Plays the fly clip on entry, then sets a leftward velocity of 2 units per second every
	 * frame.
	 */
	using UnityEngine;

public class MurcielagoFlyState : FSMState<Murcielago> {
	
	public override void Enter() {
		Owner.animations.Play("fly");
	}
	
	private void Update() {
		Owner.GetComponent<Rigidbody2D>().velocity = new Vector2(-2f,0f);
	}
	
	public override void Exit() {
		
	}
}

	/*
	 * Plays the walk animation on entry and makes the body kinematic, then does nothing.
	 */
	using UnityEngine;

public class TomtomInactiveState : FSMState<Tomtom> {
	
	public override void Enter() {
		
		Owner.animations.Play("walk");
		GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	public override void Execute() {
		
	}
	
	public override void Exit() {
		
	}
}

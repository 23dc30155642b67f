	/*
	 * Plays the idle animation on entry and does nothing while active.
	 */
	using UnityEngine;

public class ReySapoIdleState : FSMState<ReySapo> {
	

	public override void Enter() {
		
		Owner.animations.Play("idle");
	}
	
	public override void Execute() {
		
		
	}
	
	public override void Exit() {
		
	}
}

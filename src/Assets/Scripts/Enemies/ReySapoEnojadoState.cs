	/*
	 * Plays the angry clip and the order animation on entry, then does nothing until another state
	 * is set.
	 */
	using UnityEngine;

public class ReySapoEnojadoState : FSMState<ReySapo> {
	

	public override void Enter() {
		Owner.audioSource.clip = Owner.audioClipEnojado;
		Owner.audioSource.Play();
		Owner.animations.Play("order");
	}
	
	public override void Execute() {
		
		
	}
	
	public override void Exit() {
		
	}
}

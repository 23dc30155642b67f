	/*
	 * Plays the laugh clip and smile animation, then returns to idle once more than timeRisa,
	 * three seconds, has passed in Execute.
	 */
	using UnityEngine;

public class ReySapoRieState : FSMState<ReySapo> {
	
	private float stateTimeElapsed;
	private float timeRisa = 3f;

	public override void Enter() {
		
		Owner.audioSource.clip = Owner.audioClipRisa;
		Owner.audioSource.Play();
		
		Owner.animations.Play("smile");
	}
	
	public override void Execute() {
		stateTimeElapsed+= Time.deltaTime;
		if (stateTimeElapsed > timeRisa) {
			Owner.SetIdleState();
		}
	}
	
	public override void Exit() {
		
	}
}

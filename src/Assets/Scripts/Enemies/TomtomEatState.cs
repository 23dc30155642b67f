	/*
	 * Plays eat and freezes the body, then damages the stored mushroom by 0.001 per frame. Once
	 * the mushroom's damage state is zero, the enemy goes inactive.
	 */
	using UnityEngine;

public class TomtomEatState : FSMState<Tomtom> {
	
	public override void Enter() {
		Owner.animations.Play("eat");
		Owner.GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	private void Update() {
		if (Owner._attackingMushroom.currentDamageState == 0) {
			Owner.SetState(Tomtom.States.inactive);
		}else{
			Owner._attackingMushroom.Damage(0.001f);
		}
		
	}
	
	public override void Exit() {
		
	}

}

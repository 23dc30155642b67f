	/*
	 * Makes the body kinematic. While isFloating is set, it places the body each frame at
	 * initIdlePos plus a vertical sine offset of at most one unit.
	 */
	using UnityEngine;

public class NaveSapoIdleState : FSMState<NaveSapo> {
	
	public override void Enter() {
		Owner.GetComponent<Rigidbody2D>().isKinematic = true;
	}
	
	private void Update() {
		if(Owner.isFloating){
			Vector2 finalPos = new Vector2(Owner.initIdlePos.x,Owner.initIdlePos.y + Mathf.Sin(Time.time)*1f);
			Owner.GetComponent<Rigidbody2D>().transform.position = finalPos;
		}
	}
	
	public override void Exit() {
		
	}
}

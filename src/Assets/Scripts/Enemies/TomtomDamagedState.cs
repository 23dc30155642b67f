	/*
	 * On entry, resets its timer, shakes the camera, stops the body and plays damage. It returns
	 * to walking after more than 1.6 seconds.
	 */
	using UnityEngine;

public class TomtomDamagedState : FSMState<Tomtom>
{
	private const float TIME_OF_DAMAGE = 1.6f;
	private float _timeElapsed;
	
	public override void Enter()
	{
		_timeElapsed = 0f;
		Owner.gameLogic.gameCamera.DoRumble(4,0.1f);
		GetComponent<Rigidbody2D>().velocity = new Vector2(0f,0f);
		Owner.animations.Play("damage");
	}
	
	private void Update()
	{
		_timeElapsed += Time.deltaTime;
		if (_timeElapsed > TIME_OF_DAMAGE) {
			Owner.SetState(Tomtom.States.walk);
		}
	}
	
	public override void Exit() {
		
	}
}

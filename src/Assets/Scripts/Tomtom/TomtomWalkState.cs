	/*
	 * Walk state of a Tomtom state machine: entering turns physics and rendering back on and
	 * starts the walk animation, then each frame either pauses the animation while the obstacle
	 * flag is set or pushes the body left.
	 */
	using UnityEngine;

public class TomtomWalkState : FSMState<Tomtom>
{
	private bool _obstacleInFront;
	
	
	
	public override void Enter() {
		GetComponent<Rigidbody2D>().isKinematic = false;
		GetComponent<Renderer>().enabled = true;
		Owner.animations.Play("walk");
		
	}

	private void Update()
	{
		
		if (_obstacleInFront) {
			
			Owner.animations.Pause();
			
		}else{
			Owner.animations.Play();
			// The x velocity is -200 * deltaTime, about -3.3 at 60 fps, so it shrinks as frame
			// rate rises; y is kept, so falling is untouched.
			gameObject.GetComponent<Rigidbody2D>().velocity = new Vector3(-200f*Time.deltaTime, gameObject.GetComponent<Rigidbody2D>().velocity.y,0f);
		}
		
		
	}
	
	private void OnCollisionEnter2D(Collision2D collision) {
		if (collision.gameObject.tag.Equals("destroyable")) {
			
		}
		
		
		
	}
	
	private void OnCollisionStay2D(Collision2D collision) {
		if (collision.gameObject.tag.Equals("destroyable")) {
		}
	}
	
	 void OnCollisionExit2D(Collision2D collision){
		if (collision.gameObject.tag.Equals("destroyable")) {
			
		}
 	}

	void OnTriggerEnter2D ( Collider2D collider  )
	{
		if ((collider.gameObject.tag.Equals("destroyable"))) {
		}
	}
	
	
	public override void Exit() {
		
	}
	
	

}

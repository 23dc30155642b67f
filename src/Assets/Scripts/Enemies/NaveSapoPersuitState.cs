	/*
	 * Makes the ship dynamic and eases its height each frame toward a target 25 units above the
	 * floor below it. It copies the character's horizontal velocity while the character moves and
	 * slows down when the character stops.
	 */
	using UnityEngine;

public class NaveSapoPersuitState : FSMState<NaveSapo> {
	
	private float floatYPosition;
	
	public override void Enter() {
		Owner.GetComponent<Rigidbody2D>().isKinematic = false;
		floatYPosition = Owner.GetComponent<Rigidbody2D>().transform.position.y + 25f;
	}
	
	private void Update() {
		
		
		Vector2 currentPos = Owner.GetComponent<Rigidbody2D>().transform.position;
		
		Vector2 rayCastOrigin = Owner.floorDetectorPos.transform.position;
		RaycastHit2D floorHit = Physics2D.Raycast(rayCastOrigin,-new Vector2(0f,1f));
		
		// The target updates only when the ray hits a collider tagged floor. Otherwise the last
		// target is kept, starting at 25 units above the height on entry.
		if(floorHit && floorHit.collider.tag == "floor"){
			floatYPosition = floorHit.point.y + 25f;
		}
		
		
		
		// Each frame moves a fraction deltaTime*0.98 of the gap. At 60 fps, a 10-unit gap closes
		// by about 0.16.
		float newYpos = currentPos.y + ((floatYPosition - currentPos.y) * Time.deltaTime * 0.98f);
		Owner.GetComponent<Rigidbody2D>().transform.position = new Vector2(Owner.GetComponent<Rigidbody2D>().transform.position.x,newYpos);
		
		
		if (Owner.character) {
			
			
			
			Vector2 characterVelocity = Owner.character.gameObject.GetComponent<Rigidbody2D>().velocity;
			
			if (characterVelocity.x != 0f) {
				
				Vector2 persuitCharacterVelocity = Owner.character.gameObject.GetComponent<Rigidbody2D>().velocity;
				
				persuitCharacterVelocity.y = -Mathf.Sin( Time.time/2f)*0.1f;
				
				Owner.GetComponent<Rigidbody2D>().velocity = persuitCharacterVelocity;
				
				
			}else{
				Vector2 stopCharacterVelocity = Owner.GetComponent<Rigidbody2D>().velocity;
				
				stopCharacterVelocity.x = 	stopCharacterVelocity.x *0.96f;
				stopCharacterVelocity.y = Mathf.Sin( Time.time/2f)*3f ;
				
				Owner.GetComponent<Rigidbody2D>().velocity = stopCharacterVelocity;
				
				
			}
		}
		
		
	}
	
	public override void Exit() {
		
	}
}

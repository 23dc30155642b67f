/*
 * An Example gameobject 2d movement controller.
 * 
 */
using UnityEngine;

public class Basic2DGameObjectController2 : MonoBehaviour
{
		
		
		//states
		public bool isActive = true;

		public const string RIGHT = "right"; 
		public const string LEFT = "left"; 
		public const string STOPPED = "stopped"; 

		public string direction = STOPPED;

		//Physics
		public Vector3 currentVelocity;

		public bool isJumping;
		public bool isFalling;
		public bool isFloorLanded = true;
		/// <summary>
		/// Every accepted jump sets this, so one jump is allowed until Update sees the character
		/// landed again.
		/// </summary>
		public bool doubleJumpUsed = false;

		/// <summary>
		/// Together with totalJumpTime, the rise height for the eased jump: 10 units over 0.3 s by
		/// default.
		/// </summary>
		public float jumpAltitude = 10.0f;
		public float totalJumpTime = 0.3f;
		public float maxVelocityX = 38.0f;
		public float acelX = 20.0f;

		public bool isDeath = false;
		public Vector3 jumpStartPos;
		public Vector3 jumpFinishPos;

		public float jumpTime;
		public float newJumpY;
		public Vector3 jumpPosition;
		public Vector3 finalVelocity;

		public Character character;
		public CharacterIsLandedDetector landedTrigger;
		public CharacterHitDetector hitTrigger;

		public bool controlAnimations = true;
		public bool lockControls = false;
		
		private bool isGirando = false;

		public Rigidbody2D rigidBody2D;

		// Use this for initialization
		void Start ()
		{
		
				this.jumpPosition = new Vector3 (0, 0, 0);
				this.character = this.GetComponent ("Character") as Character;
				// Unlike the other controller, the detectors here are looked up among this
				// object's children.
				this.landedTrigger = gameObject.GetComponentInChildren<CharacterIsLandedDetector> ();
				this.hitTrigger = gameObject.GetComponentInChildren<CharacterHitDetector> ();

		
		}
  
		public void SetInactive ()
		{
				isActive = false;
		}

		public void SetActive ()
		{
				isActive = true;
		}
	
		public void SetLocked ()
		{
				lockControls = true;
		}
  
		public void SetUnLocked ()
		{
				lockControls = false;
		}

		public void jump ()
		{

				//Check bool states.
				if (!isActive || isDeath || doubleJumpUsed || lockControls)
						return;

				// Once the guard passes, one of these branches always runs, so every accepted jump
				// plays the spin clip and registers the completion callback.
				if (isJumping && !doubleJumpUsed) {
						doubleJumpUsed = true;
						isGirando = true;
						character.anim.Play ("giro");
						character.anim.AnimationCompleted = this.GiroCompleteDelegate;						
				} else if (!isJumping && !doubleJumpUsed) {
						doubleJumpUsed = true;
						isGirando = true;
						character.anim.Play ("giro");
						character.anim.AnimationCompleted = this.GiroCompleteDelegate;
				}

				character.JumpSound ();

				isJumping = true;
				isFalling = false;
				jumpTime = 0.0f;

				jumpStartPos = gameObject.GetComponent<Rigidbody2D> ().transform.position;
				jumpFinishPos = new Vector3 (gameObject.GetComponent<Rigidbody2D> ().transform.position.x, gameObject.GetComponent<Rigidbody2D> ().transform.position.y + jumpAltitude, 0);


		}

		/// <summary>
		/// Clears isGirando when the spin clip completes and switches to the run clip only if the
		/// character has landed.
		/// </summary>
		void  GiroCompleteDelegate (tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
		{
				isGirando = false;
		
				if (landedTrigger.isLanded)
						character.anim.Play ("run");
		}

		public void Stopped ()
		{
				direction = STOPPED;
		}

		public void runRight ()
		{
				direction = RIGHT;
		}

		public void runLeft ()
		{
				direction = LEFT;
		}

		/// <summary>
		/// Eases with t as elapsed time, b as start value, c as change and d as duration: at t =
		/// d/2 it returns b + 0.707c, and at t = d it returns b + c.
		/// </summary>
		public float easeOutSine (float t, float b, float c, float d)
		{
				return c * Mathf.Sin (t / d * (Mathf.PI / 2)) + b;
		}

		/// <summary>
		/// Computes b + c(1 - (t/d - 1)^4); at half time that is b + 0.9375c.
		/// </summary>
		public float easeOutQuart (float t, float b, float c, float d)
		{
				t /= d;
				t--;
				return -c * (t * t * t * t - 1) + b;
		}

		/// <summary>
		/// Computes b + c((t/d - 1)^3 + 1); at half time that is b + 0.875c.
		/// </summary>
		public float easeOutCubic (float t, float b, float c, float d)
		{
				t /= d;
				t--;
				return c * (t * t * t + 1) + b;
		}

		// Update is called once per frame
		void Update ()
		{
				if (!isActive)
						return;

				if (landedTrigger.isLanded) {
						doubleJumpUsed = false;
				}

				currentVelocity = gameObject.GetComponent<Rigidbody2D> ().velocity;

				// During the rise, y velocity is zeroed and the transform's y is set from the
				// curve every frame, so gravity does not run until totalJumpTime has passed.
				if (isJumping) {
						jumpTime += Time.deltaTime;

						if (jumpTime < totalJumpTime) {

								if (!character.anim.CurrentClip.Equals ("jump") && !doubleJumpUsed)
										character.anim.Play ("jump");
				
								currentVelocity.y = 0;
								gameObject.GetComponent<Rigidbody2D> ().velocity = currentVelocity;

								// With the defaults, 0.15 s into the jump the new y is about 7.07
								// above jumpStartPos.y.
								newJumpY = easeOutSine (jumpTime, jumpStartPos.y, jumpAltitude, totalJumpTime);
								jumpPosition.x = gameObject.GetComponent<Rigidbody2D> ().transform.position.x;
								jumpPosition.y = newJumpY;
								jumpPosition.z = 0;
				
								gameObject.GetComponent<Rigidbody2D> ().transform.position = jumpPosition;
						} else {
								// At the end of the rise, y velocity is zeroed so falling starts
								// from rest.
								currentVelocity.y = 0;
								gameObject.GetComponent<Rigidbody2D> ().velocity = currentVelocity;
								isJumping = false;
						}
				} else {
						if (!character.anim.CurrentClip.Equals ("falling") && !landedTrigger.isLanded && !isGirando)
								character.anim.Play ("falling");

						ApplyGravity ();
				}

				if (direction.Equals (RIGHT)) {
								
						if (landedTrigger.isLanded && !isJumping && !character.anim.CurrentClip.Equals ("run"))
								character.anim.Play ("run");
						
						if (hitTrigger.isColliding) {
								finalVelocity = new Vector3 (0, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
						} else {
				
								// Moving right uses a constant speed equal to the target, with no
								// acceleration ramp.
								finalVelocity = new Vector3 (maxVelocityX * 1f, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
						}

						gameObject.GetComponent<Rigidbody2D> ().velocity = finalVelocity;					
				} else if (direction.Equals (LEFT)) {
						finalVelocity = new Vector3 (maxVelocityX * -1f, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
						gameObject.GetComponent<Rigidbody2D> ().velocity = finalVelocity;
				} else if (direction.Equals (STOPPED)) {
						if (landedTrigger.isLanded && !character.anim.CurrentClip.Equals ("idle") && controlAnimations) {
								character.anim.Play ("idle");
						}
			
						currentVelocity.x = 0;
						gameObject.GetComponent<Rigidbody2D> ().velocity = currentVelocity;				
				}
		}

		//Ajusta a gravidade na velocidade.
		private void ApplyGravity ()
		{
				// Subtracts 89.8 per second of frame time from the y value read at the start of
				// Update; the direction branch that follows keeps this y.
				currentVelocity.y -= 89.8f * Time.deltaTime;
		
				
		
				gameObject.GetComponent<Rigidbody2D> ().velocity = currentVelocity;
		}
		
}

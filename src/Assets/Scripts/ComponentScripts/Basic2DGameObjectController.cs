/*
 * An Example gameobject 2d movement controller.
 * 
 */
using UnityEngine;

public class Basic2DGameObjectController : MonoBehaviour
{
		/// <summary>
		/// When false, FixedUpdate returns at once, so no movement, gravity, input or step sounds
		/// are processed, and jump is refused.
		/// </summary>
		public bool isActive = true;

		public const string RIGHT = "right"; 
		public const string LEFT = "left"; 
		public const string STOPPED = "stopped"; 

		/// <summary>
		/// Compared with the three constants on every FixedUpdate to choose the horizontal velocity
		/// rule; it is set through Stopped, runRight and runLeft.
		/// </summary>
		public string direction = STOPPED;

		public Vector3 currentVelocity;

		public bool isJumping;
		public bool isFalling;
		public bool isFloorLanded = true;
		public bool doubleJumpUsed = false;

		public float jumpAltitude = 10.0f;
		public float totalJumpTime = 0.3f;
		/// <summary>
		/// Current horizontal speed target for running. Each jump lowers it by jumpRestSpeed, each
		/// farting physics step raises it by fartAddSpeed, and landed running moves it toward
		/// maxSpeed, or maxSpeed minus 7 while onGump, at 18 per second.
		/// </summary>
		public float maxVelocityX = 38.0f;
		public float acelX = 20.0f;
		/// <summary>
		/// Cap for the landed speed target and, plus addOtherSpeed, a hard cap on rightward
		/// velocity; it is changed through SetMaxSpeed.
		/// </summary>
		private float maxSpeed = 28.0f;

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

		public bool isFarting = false;
		public Rigidbody2D rigidBody2D;

		private float jumpRestSpeed;
		/// <summary>
		/// Seconds since the last grounded jump; a jump from input needs this to exceed jumpTime_
		/// (0.1 s).
		/// </summary>
		private float lastJumpTimeElapsed = 0.0f;
		/// <summary>
		/// Vertical velocity that jump writes directly, replacing whatever y speed the body had.
		/// </summary>
		private float jumpVel = 60.0f;
		/// <summary>
		/// Subtracted from vertical velocity at this rate per second in ApplyGravity, in addition
		/// to any gravity the Rigidbody2D applies itself.
		/// </summary>
		private float gravityForce = 185;
		private float jumpTime_ = 0.1f;
		public float lastStepTimeElapsed = 0.0f;
		public float nextStepTime = 1.0f;
		public AudioClip[] sounds;
		public AudioSource audioSource;

		private void Awake ()
		{
				sounds = new AudioClip[4];
		
				// Step sounds play through this added source; minDistance and maxDistance set the
				// range of its 3D falloff.
				audioSource = gameObject.AddComponent<AudioSource> ();
		
				audioSource.volume = 0.8f;
				audioSource.minDistance = 600.0f;
				audioSource.maxDistance = 1300.0f;

				// Looks the detector up by the scene object name LandedTrigger, not among this
				// object's children; if no such object exists, GetComponent is called on null and
				// throws.
				this.landedTrigger = GameObject.Find ("LandedTrigger").GetComponent<CharacterIsLandedDetector> ();
				
		}

		//Return speed Max
		public float GetMaxSpeed ()
		{
				return this.maxSpeed;
		}
  
		//Set SpeedMax
		public void SetMaxSpeed (float newMaxSpeed)
		{
				this.maxSpeed = newMaxSpeed;
		}
  
		//Set Speed Max to Speed
		public void SetSpeedToMax ()
		{
				// Sets horizontal velocity to 40 at once and raises the target to 40 as well.
				// FixedUpdate still clamps x to maxSpeed plus addOtherSpeed, and while landed it
				// sets the target back to maxSpeed, because 40 is not below it.
				this.finalVelocity = new Vector3 (40.0f, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
				this.GetComponent<Rigidbody2D> ().velocity = this.finalVelocity;
				this.maxVelocityX = 40.0f;
		}

		void Start ()
		{		
				// Resets the global time scale, which the module manager's SetDifficulty raises to
				// between 1.1 and 1.3 at higher difficulty levels.
				Time.timeScale = 1;
				this.jumpPosition = new Vector3 (0, 0, 0);
				this.character = this.GetComponent ("Character") as Character;
				this.hitTrigger = this.gameObject.GetComponentInChildren<CharacterHitDetector> ();
				
		}

		/// <summary>
		/// Added to maxVelocityX on each physics step while farting with energy left; with a 0.02 s
		/// step, that raises the target by about 15 per second.
		/// </summary>
		private float fartAddSpeed = 0.3f;

		public void FartingOn ()
		{
				// Ignored while already farting or while energy is empty, so the upward kick of 5
				// and the sound restart happen once per activation.
				if (isFarting || character.fartEnergy <= 0)
						return;
		
				Vector3 velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, GetComponent<Rigidbody2D> ().velocity.y + 5.0f);
		
				GetComponent<Rigidbody2D> ().velocity = velocity;

				character.particleSystem.enableEmission = true;
		
				isFarting = true;
		
				character.anim.Play ("farty");

				// Random.Range with ints excludes the upper bound, so the index runs from 0 to 5
				// and fartsList needs at least six clips.
				int fartIndex = UnityEngine.Random.Range (0, 6);
		
				Debug.Log ("PEDO:" + fartIndex);
		
				character.fartAudioSource.clip = character.fartsList [fartIndex];
				
				character.fartAudioSource.Play ();
				character.fartBaseAudioSource.Play ();
				
		}
  
		public void FartingOff ()
		{
				// Returns at once when not farting, so the repeated calls from landing, touch end
				// and empty energy have no effect after the first.
				if (!isFarting)
						return;

				character.fartAudioSource.Stop ();
				character.fartBaseAudioSource.Stop ();
				character.particleSystem.enableEmission = false;
				isFarting = false;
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

		/// <summary>
		/// True while the spin clip of an air jump plays; it stops FixedUpdate from switching to
		/// the jump and falling clips until GiroCompleteDelegate clears it.
		/// </summary>
		public bool isGirando = false;

		public void jump (bool superJump = false)
		{
				// Refused while inactive, dead, locked or farting. After those checks, a superJump
				// always goes through and makes the air jump available again, while a normal jump
				// is refused once the air jump is used.
				if (!isActive || isDeath || lockControls || isFarting)
						return;
				
				if (doubleJumpUsed && !superJump)
						return;
		
				if (superJump) {
						character.anim.Play ("jump");
						doubleJumpUsed = false;
				}
		
				// A normal jump taken while not landed uses up the air jump and plays the spin
				// clip, with GiroCompleteDelegate as its completion callback; grounded jumps and
				// super jumps clear isGirando instead.
				if (!landedTrigger.isLanded && !doubleJumpUsed && !superJump) {
			
						doubleJumpUsed = true;
						isGirando = true;
						character.anim.Play ("giro");
						character.anim.AnimationCompleted = this.GiroCompleteDelegate;	
				} else {
						isGirando = false;
				}
		
				// Only the y speed is replaced, with jumpVel; x keeps its current value.
				this.GetComponent<Rigidbody2D> ().velocity = new Vector3 (GetComponent<Rigidbody2D> ().velocity.x, jumpVel);
				
				if (this.GetComponent<Rigidbody2D> ().velocity.y <= -2.0f) {
						Vector3 velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, -2.0f);
						GetComponent<Rigidbody2D> ().velocity = velocity;
				}
				
				maxVelocityX -= this.jumpRestSpeed;
		
				character.JumpSound ();
		
				isJumping = true;
				isFalling = false;
				jumpTime = 0.0f;
		
				jumpStartPos = gameObject.GetComponent<Rigidbody2D> ().transform.position;
				jumpFinishPos = new Vector3 (gameObject.GetComponent<Rigidbody2D> ().transform.position.x, gameObject.GetComponent<Rigidbody2D> ().transform.position.y + jumpAltitude, 0);

		}

		/// <summary>
		/// Runs when the spin clip completes. It clears isGirando and switches to the run clip only
		/// if the character has landed by then.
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
		/// Runs each physics step in a fixed order: landing resets, fart or airborne handling, the
		/// max-speed clamp, direction-based horizontal velocity, the fall-speed cap, input, step
		/// sounds, then extra gravity. Each stage reads the velocity the previous stage wrote, so
		/// reordering the stages changes the motion.
		/// </summary>
		private void FixedUpdate ()
		{
				if (!isActive)
						return;
		
				// This working copy receives the fart boost and the speed clamp, and it is written
				// back to the body before the direction rules run.
				Vector2 simpleVelocity = this.GetComponent<Rigidbody2D> ().velocity;
		
				//Aterrisagem
				if (landedTrigger.isLanded) {
						// Landing restores the air jump and ends farting.
						doubleJumpUsed = false;
						FartingOff ();
				}
		
				currentVelocity = gameObject.GetComponent<Rigidbody2D> ().velocity;
		
				if (!isFarting) {
						if (!landedTrigger.isLanded) {
				
								isJumping = true;
				
								if (gameObject.GetComponent<Rigidbody2D> ().velocity.y > 0) {			  
					
										if (!character.anim.CurrentClip.Equals ("jump") && !isGirando)
												character.anim.Play ("jump");
								} else {
					
										if (!character.anim.CurrentClip.Equals ("falling") && !isGirando)
												character.anim.Play ("falling");
								}
				
						} else {
								// While grounded, energy refills at 1 per second. It stops once it
								// reaches 1, but the last step can overshoot 1 by up to one
								// deltaTime.
								if (character.fartEnergy < 1)
										character.fartEnergy += Time.deltaTime;
								
								isJumping = false;
						}
				} else {
						// Farting drains 1.4 energy per second, so a full 1.0 lasts about 0.71 s,
						// and it adds 500 per second upward. The 18 cap tests the body's velocity
						// from before this boost, so with a 0.02 s step a y speed of 17 becomes 27
						// and is capped only on the next step.
						if (character.fartEnergy > 0) {
								maxVelocityX += fartAddSpeed;
								character.fartEnergy -= Time.deltaTime * 1.4f;
					
								character.gameLogic.gameCamera.DoRumble (2, 0.2f);
					
								simpleVelocity.y += 500 * Time.deltaTime;
					
								if (GetComponent<Rigidbody2D> ().velocity.y > 18.0f)
										simpleVelocity.y = 18.0f;
					
								if (!character.anim.CurrentClip.Equals ("farty"))
										character.anim.Play ("farty");
						} else {
								FartingOff ();
						}
			
				}
		
		
				//Limita a velocidade máxima
				if (GetComponent<Rigidbody2D> ().velocity.x >= (maxSpeed + addOtherSpeed)) {
						simpleVelocity.x = (maxSpeed + addOtherSpeed);
				}

				gameObject.GetComponent<Rigidbody2D> ().velocity = simpleVelocity;
		
				if (direction.Equals (RIGHT)) {
						
						if (landedTrigger.isLanded) {
				
								if (onGump && !character.onAttack) {
					
										// Example: with maxSpeed 25 the onGump target is 18, and
										// at 18 per second a target of 10 reaches 18 in about 0.44
										// s.
										if (this.maxVelocityX < (maxSpeed - 7)) {
												this.maxVelocityX += 18.0f * Time.deltaTime;
										} else {
												this.maxVelocityX = maxSpeed - 7;
										}
					
					
										if (!character.anim.CurrentClip.Equals ("run_slow"))
												character.anim.Play ("run_slow");
					
								} else {
					
										if (this.maxVelocityX < maxSpeed) {
												this.maxVelocityX += 18.0f * Time.deltaTime;
										} else {
												this.maxVelocityX = maxSpeed;
										}
					
										if (!character.anim.CurrentClip.Equals ("run"))
												character.anim.Play ("run");
								}
							
						}
						
						// While the hit detector reports contact, horizontal speed is zeroed and
						// vertical speed is kept.
						if (hitTrigger.isColliding) {
								
								finalVelocity = new Vector3 (0, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
						} else {
								
				
								// Above the target, speed is clamped to maxVelocityX plus
								// addOtherSpeed; below it, speed grows by acelX per second, e.g.
								// from 10 to 11 in 0.05 s.
								if (this.GetComponent<Rigidbody2D> ().velocity.x >= maxVelocityX + addOtherSpeed) {
										
										finalVelocity = new Vector3 (maxVelocityX + addOtherSpeed, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
								} else {
										
										finalVelocity = new Vector3 (this.GetComponent<Rigidbody2D> ().velocity.x + (acelX * Time.deltaTime), this.GetComponent<Rigidbody2D> ().velocity.y, 0);
								}
						}
						gameObject.GetComponent<Rigidbody2D> ().velocity = finalVelocity;
						
				} else if (direction.Equals (LEFT)) {
						// Moving left uses the target directly, with no ramp, no collision check
						// and no run animation.
						finalVelocity = new Vector3 (maxVelocityX * -1f, this.GetComponent<Rigidbody2D> ().velocity.y, 0);
						gameObject.GetComponent<Rigidbody2D> ().velocity = finalVelocity;
				} else if (direction.Equals (STOPPED)) {
						
						if (landedTrigger.isLanded && !character.anim.CurrentClip.Equals ("idle") && controlAnimations) {
								character.anim.Play ("idle");
						}
			
						// currentVelocity was read before this step's fart boost, so its y value
						// is what is written back here.
						currentVelocity.x = 0;
						gameObject.GetComponent<Rigidbody2D> ().velocity = currentVelocity;				
				}
		
				
				// The fall speed is capped at -36 before ApplyGravity runs, so with a 0.02 s step
				// a step can still end at about -39.7.
				if (GetComponent<Rigidbody2D> ().velocity.y <= -36.0f) {
						Vector3 velocity = new Vector2 (GetComponent<Rigidbody2D> ().velocity.x, -36.0f);
			
						GetComponent<Rigidbody2D> ().velocity = velocity;
				}
		
				//Controla o input do pulo	
				if (character.inputManager.jumpButtonPressed) {
			
						// On the ground, jump input jumps after the 0.1 s cooldown; in the air, it
						// starts farting.
						if (landedTrigger.isLanded) {
				
								if (lastJumpTimeElapsed > jumpTime_) {
										lastJumpTimeElapsed = 0;
										// Because jump does not change landedTrigger.isLanded,
										// setting the step timer to nextStepTime makes the step
										// sound and smoke fire in this same step.
										lastStepTimeElapsed = nextStepTime;
										jump (false);
								}
				
						} else 
								FartingOn ();
								
				}
				
				//Super pum
				if (character.inputManager.attackButtonPressed && character.gameLogic.guiStamina.totalFarts > 0) {
						// The attack button triggers a super fart only while the stamina GUI
						// reports stored farts.
						character.gameLogic.guiStamina.SuperFart ();
						character.SetMoveAttackState ();
				}
				
				
				if (character.inputManager.touchEnd) {
						
						FartingOff ();
				}
				
				//Toca o som do pé andando
				lastStepTimeElapsed += Time.deltaTime;
				// The Random.Range bounds make the index 0 to 3 for normal steps and 0 to 1 for
				// onGump steps, so audioSteps needs four clips and audioStepsGum needs two.
				if (lastStepTimeElapsed > nextStepTime && landedTrigger.isLanded) {
						if (!onGump) 
								audioSource.clip = audioSteps [UnityEngine.Random.Range (0, 4)];
						else
								audioSource.clip = audioStepsGum [UnityEngine.Random.Range (0, 2)];
			
			
						audioSource.Play ();
		
						CreateStepSmoke ();
						lastStepTimeElapsed = 0.0f;
				}
		
				lastJumpTimeElapsed += Time.deltaTime;
		
				// Extra gravity runs last, after every other velocity write in this step.
				ApplyGravity ();
		
		}
		
		public AudioClip[] audioSteps;
		public AudioClip[] audioStepsGum;
		
		//Cria fumaça
		private void CreateStepSmoke ()
		{
				// The cast requires smokeRunPrefab to be a Transform-typed reference; the new
				// smoke object is spawned at smokeRunInitPos.
				Transform smoke = (Transform)Instantiate (character.smokeRunPrefab, character.smokeRunInitPos.position, Quaternion.identity);
				smoke.parent = null; 								//detach gameobject
		}
		
		/// <summary>
		/// Switches landed running to the lower target, the run_slow clip and the onGump step
		/// sounds; this class never assigns it.
		/// </summary>
		public bool onGump = false;
		
		
		private void ApplyGravity ()
		{
				// Reads the body's current velocity, so it applies on top of everything this step
				// already wrote.
				Vector2 gravityVelocity = gameObject.GetComponent<Rigidbody2D> ().velocity;
				gravityVelocity.y -= gravityForce * Time.deltaTime;
		
				gameObject.GetComponent<Rigidbody2D> ().velocity = gravityVelocity;
		}
		
		/// <summary>
		/// Extra allowance added to both rightward speed caps in FixedUpdate.
		/// </summary>
		public float addOtherSpeed = 0.0f;
}

/*
 * Runs the player character and its sound, animation and damage handling. Awake adds the audio
 * sources, sets the global time scale and 2D gravity, finds GameLogic and the controller, and
 * creates a finite state machine that belongs to this character. Update hands each frame to
 * FSM.Update, and every Set...State method adds a new state component to the GameObject and passes
 * it to FSM.ChangeState. Damage goes through loseLife and Die, which both check isDeath.
 * Collisions are passed on to the damage or parachute state whenever one of them is current.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Character : MonoBehaviour {
    public Basic2DGameObjectController controller;
    public FiniteStateMachine<Character> FSM;
    public tk2dSpriteAnimator anim;
    public tk2dSpriteAnimator eatAnim;
    /// <summary>
    /// Set by loseLife on the last life and by Die; once true, both of them return at once.
    /// </summary>
    private bool isDeath;
    /// <summary>
    /// Decremented by loseLife; at zero or below the character goes into the damage state and is
    /// marked dead.
    /// </summary>
    public int lifes = 3;

    public Transform arrowBasePrefab;
    public Transform smokeRunPrefab;
    public Transform smokeRunInitPos;
    public Transform shootPos;
    public Transform animationContent;
    public GameObject torsoTiroSprite;

    public GameObject gameLogicGO;
    public GameLogic gameLogic;
    public Transform touchArea;
    public Transform explotionPrefab;

    public InputManager inputManager;

    public AudioSource jumpAudioSource;

    public List<AudioClip> duendeJumpSounds = new List<AudioClip>();

    public AudioClip fartSound;
    public AudioClip attachScream;
    public AudioClip ouchSound;
    public AudioClip superFartAudioClip;
    public AudioClip parachuteAudioClip; 
    public AudioClip fuerzaAudioClip;
    public AudioClip gritoChiliAudioClip;
    public AudioClip gritoFartAudioClip;
    public AudioClip yeahAudioClip;

    public AudioSource eatAudioSource;
    public List<AudioClip> eatSounds = new List<AudioClip>();
    public AudioSource fartAudioSource;
    public AudioSource fartBaseAudioSource;
  
    public AudioSource audioWosh;
    public AudioSource audioVoice;

    public Transform trajectoryPointTransform;
    public new ParticleSystem particleSystem;
    public ParticleSystem particleSystemSmoke;
    public Transform powPrefab;

    public Parachute parachute;
    public enum Direction { left, right };
    /// <summary>
    /// Kept in step with the sign of anim's x scale by SetDirection.
    /// </summary>
    public Direction currentDirection = Direction.right;

    public bool onAttack;
    public BonusMessage bonusMessage;
    public ChiliMessage chiliMessage;
    public Transform fireAnim;

    public float fartEnergy = 1.0f;
    public ExtraMeters extraMetersGUI;

    public List<AudioClip> fartsList = new List<AudioClip>();

    /// <summary>
    /// When false, ShowEatAnim does nothing.
    /// </summary>
    public bool eatAnimAvailable;

    void Awake() {
        particleSystem.enableEmission = false;
        particleSystemSmoke.enableEmission = false;
        // These sources are created at runtime, so any values assigned in the inspector to these
        // fields are replaced; three of them play fartSound at different volumes.
        audioWosh = gameObject.AddComponent<AudioSource>();
        audioWosh.clip = fartSound;

        fartAudioSource = gameObject.AddComponent<AudioSource>();
        fartAudioSource.clip = fartSound;
        fartAudioSource.volume = 0.4f;

        fartBaseAudioSource = gameObject.AddComponent<AudioSource>();
        fartBaseAudioSource.clip = fartSound;
        fartBaseAudioSource.volume = 1.0f;

        audioVoice = gameObject.AddComponent<AudioSource>();
        audioVoice.pitch = 1.2f;
        audioVoice.volume = 0.7f;
        audioVoice.clip = attachScream;

        eatAudioSource = gameObject.AddComponent<AudioSource>();
        // Awake throws unless eatSounds has at least one clip; DropEatSound needs three.
        eatAudioSource.clip = eatSounds[0];


        // Both settings are global, so they affect every object in the scene and not just this
        // character; the game runs at 1.3 times real time.
        Time.timeScale = 1.3f;
        Physics2D.gravity = new Vector2(0, -20.0f);
        jumpAudioSource = gameObject.AddComponent<AudioSource>();

        // A scene object named "GameLogic" with a GameLogic component must exist when Awake runs,
        // or the next line dereferences null.
        gameLogicGO = GameObject.Find("GameLogic");
        gameLogic = gameLogicGO.GetComponent("GameLogic") as GameLogic;
        controller = GetComponent("Basic2DGameObjectController") as Basic2DGameObjectController;
        // Stops the rigidbody from rotating when it collides.
        gameObject.GetComponent<Rigidbody2D>().fixedAngle = true;

        // Update, loseLife and every Set...State method dereference FSM, so it has to exist before
        // any of them run.
        FSM = new FiniteStateMachine<Character>(this);
    }

    public void ShowParachute() {
        parachute.gameObject.SetActive(true);
        parachute.Open();
       
    }

    public void HideParachute() {
        // Only closes the parachute; unlike ShowParachute, it does not change the GameObject's
        // active state.
        parachute.Close();
      
    }

    public void DropEatSound() {
        // Random.Range with int bounds leaves out the upper bound, so the index is 0, 1 or 2, and
        // eatSounds needs at least three clips.
        eatAudioSource.clip = eatSounds[UnityEngine.Random.Range(0, 3)];
        eatAudioSource.Play();
    }

    public void HideEatAnim() {
        // Resetting the frame, stopping and clearing the callback together keep a hidden animation
        // from later firing OnEatAnimationCompleted.
        eatAnim.SetFrame(0);
        eatAnim.Stop();
        eatAnim.AnimationCompleted = null;
        eatAnim.gameObject.SetActive(false);
    }

    public void ShowEatAnim() {
        if (!eatAnimAvailable) {
            return;
        }
        eatAnim.gameObject.SetActive(true);
        eatAnim.SetFrame(0);
        eatAnim.Play();
        // The callback removes itself and hides the object, so each ShowEatAnim plays the clip
        // once.
        eatAnim.AnimationCompleted = OnEatAnimationCompleted;
    }

    public void ShowPowAnimation(Vector2 position) {
        // Moves and activates the single object in place instead of instantiating it, so only one
        // pow can be visible at a time.
        powPrefab.transform.position = position;
        powPrefab.gameObject.SetActive(true);
    }

    public void OnEatAnimationCompleted(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip) {
        eatAnim.AnimationCompleted = null;
        eatAnim.gameObject.SetActive(false);
    }

    public void SetDirection(Direction toDirection) {
        currentDirection = toDirection;
        if (toDirection == Direction.left) {
            // Only the sign of the x scale changes and its magnitude is kept; because of Abs,
            // calling left twice still leaves it negative.
            anim.transform.localScale = new Vector3(-Mathf.Abs(anim.transform.localScale.x), anim.transform.localScale.y, anim.transform.localScale.z);
        } else if (toDirection == Direction.right) {
            anim.transform.localScale = new Vector3(Mathf.Abs(anim.transform.localScale.x), anim.transform.localScale.y, anim.transform.localScale.z);
        }
    }

    public void JumpSound() {
        jumpAudioSource.clip = duendeJumpSounds[UnityEngine.Random.Range(0, 1)];
        jumpAudioSource.Play();
    }

    public void DoubleJumpSound() {
        // duendeJumpSounds needs at least four clips.
        jumpAudioSource.clip = duendeJumpSounds[3];
        jumpAudioSource.Play();
    }
    

	public void CreateExplotion() {


		// Spawned at the character's position with no parent, so the explosion stays where it was
		// created instead of following the character.
		Transform explotion = Instantiate(explotionPrefab, transform.position, Quaternion.identity) as Transform;
		explotion.parent = null;
	}
   

    public void SetParachuteState() {
        // Every state change adds a new component to this GameObject and passes it to the FSM.
        FSM.ChangeState(gameObject.AddComponent<CharacterParachuteState>());
    }

    public void SetLaunchedState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterLaunchedState>());
    }

    public void SetAttackAimState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterAttackAimState>());
    }
    public void SetFestejoState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterFestejoState>());
    }
    public void SetBathState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterMoveBathState>());
    }

    public void SetAttackIdleState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterAttackIdleState>());
    }

    public void SetMoveIdleState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterMoveIdleState>());
    }

    public void SetMoveRunState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterMoveRunState>());
    }

    public void SetMovePicanteState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterMovePicanteState>());
    }

    public void SetMoveAttackState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterMoveAttackState>());
    }

    public void SetMoveDamageState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterMoveDamageState>());
    }

    public void SetDeathState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterDeathState>());
    }

    public void SetPrepareArcherState() {
        FSM.ChangeState(gameObject.AddComponent<CharacterPrepareArcherState>());
    }

    private void StartFight(int zoneId) {
 
    }

    // Use this for initialization
    void Start() {
        inputManager = InputManager.instance;
    }

    public void loseLife() {
        // A hit while dead or already in the damage state is ignored, so overlapping hits cost one
        // life. Example: lifes 3, first hit gives 2 plus an explosion and the damage state; a
        // second hit during the damage state changes nothing.
        if (isDeath || FSM.currentState is CharacterMoveDamageState) {
            return;
        }
        lifes--;
        // On the last life there is no explosion; setting isDeath here makes any later Die call
        // return early.
        if (lifes <= 0) {
            SetMoveDamageState();
            isDeath = true;
        } else {
			CreateExplotion();
            SetMoveDamageState();
        }
    }

    void OnCollisionEnter2D(Collision2D collision) {
        // An obstacle hit while falling faster than 30 units/s (relativeVelocity.y below -30) is
        // destroyed, with a message, camera rumble and explosion; obstacles with no ObstacleBase
        // are skipped.
        if (collision.gameObject.tag.Equals("obstacle")) {
            if (collision.relativeVelocity.y < -30) {
                ObstacleBase o = collision.gameObject.GetComponent<ObstacleBase>();
                if (o) {
                    o.DestroyObstacle(false);
                    gameLogic.ShowFartyDestroyMessage();
                    gameLogic.gameCamera.DoRumble(4, 0.4f);
                    CreateExplotion();
                }
            }
        } else if (collision.gameObject.tag.Equals("floor")) {
            // Landing on the floor faster than 10 units/s picks an effect by the collider's name:
            // "Vereda(Clone)" gives a crack, "Andamio" gives smoke, and any other floor gives
            // nothing.
            if (collision.relativeVelocity.y < -10) {
                if (collision.collider.name.Equals("Vereda(Clone)")) {
                    controller.landedTrigger.DropGrieta();
                } else if (collision.collider.name.Equals("Andamio")) {
                    controller.landedTrigger.DropHumo();
                }
            }
        }

        // Runs after the tag handling; only the damage and parachute states are given collisions.
        if (FSM.currentState is CharacterMoveDamageState) {
            CharacterMoveDamageState damageState = (CharacterMoveDamageState)FSM.currentState;
            damageState.OnCollision(collision);
        } else if (FSM.currentState is CharacterParachuteState) {
            CharacterParachuteState parachuteState = (CharacterParachuteState)FSM.currentState;
            parachuteState.OnCollision(collision);
        }


    }

    /// <summary>
    /// Explodes and enters the death state once; later calls return at once.
    /// </summary>
    public void Die() {
        if (isDeath) {
            return;
        }
        isDeath = true;
		CreateExplotion();
        SetDeathState();
    }

    void OnTriggerEnter2D(Collider2D collider) {
    }

    void OnTriggerStay(Collider collider) {
    }

    void OnMouseDown() {
    }

    // Update is called once per frame
    void Update() {
        FSM.Update();
        // Resets the first material's color to white every frame, so any tint put on it since the
        // last frame is undone.
        Color c = Color.white;
        anim.GetComponent<Renderer>().materials[0].color = c;
    }



}

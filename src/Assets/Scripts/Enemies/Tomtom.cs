	/*
	 * A walking enemy run by a FiniteStateMachine, with a state component for each enum value.
	 * InitObject builds the machine, caches the child animator, sets up a death-sound AudioSource
	 * and enters initialState. StartFight with a matching zone id starts walking. While it walks,
	 * contact hurts the player or starts eating a mushroom. A hit moves it to damage, and
	 * destruction moves it to death.
	 */
	using UnityEngine;

public class Tomtom : EnemyBase
{
	
	private FiniteStateMachine<Tomtom> _FSM;
	private States _currentState;
	public enum States
	{
		walk,
		eat,
		death,
		damage,
		inactive
	}
	
	private tk2dSpriteAnimator _animations;
	public tk2dSpriteAnimator animations {get{return _animations;}}
	
	private AudioSource _audioSource;
	public MushroomBase _attackingMushroom;
	public States initialState = States.inactive;

	public override void InitObject () {
		base.InitObject();
		
		_FSM = new FiniteStateMachine<Tomtom>(this);
		
		_animations = gameObject.GetComponentInChildren<tk2dSpriteAnimator>();
		
		_audioSource = gameObject.AddComponent<AudioSource>();
		_audioSource.volume = 0.8f;
		AudioClip deathSound =  (AudioClip)Resources.Load("Sounds/glotom_die");
		_audioSource.clip = deathSound;
		SetState(initialState);
	}
	
	public void SetState (States state) {
		_currentState = state;
		
		switch (state) {
			case States.walk:
				_FSM.ChangeState(gameObject.AddComponent<TomtomWalkState>());
			break;
			
		
			case States.eat:
			_FSM.ChangeState(gameObject.AddComponent<TomtomEatState>());
			break;
			
			case States.death:
				// Points are awarded as death is entered, at the current position.
				_gameLogic.AddPoints(pointValue,true,new Vector2(gameObject.transform.position.x,gameObject.transform.position.y));
				_FSM.ChangeState(gameObject.AddComponent<TomtomDeathState>());
			break;
			
			
			case States.damage:
			_FSM.ChangeState(gameObject.AddComponent<TomtomDamagedState>());
			break;
			
			case States.inactive:
			_FSM.ChangeState(gameObject.AddComponent<TomtomInactiveState>());
			break;
			
			
		}
	}
	
	public override void HandleDestroy () {
		Debug.Log("HANDLE DESTROY");
		SetState(States.death);
	}
	
	void StartFight (int zoneId_) {
		if (zoneId_ == zoneId) {
			SetState(States.walk);
		}
		
	}
	
	
	public override void HandleHit () {
		Debug.Log("HANDLE HIT :" + currentEnergy);
		SetState(States.damage);
	}
	
	
	void OnTriggerEnter2D ( Collider2D collider  ) {
		if (destroyed) {
			return;
		}
		
		// Only while walking does touching Player cost a life or touching Mushroom start eating.
		// The touched mushroom is stored for TomtomEatState to damage.
		if (_currentState == States.walk) {
			if (collider.gameObject.name.Equals("Player")) {
				_gameLogic.character.loseLife();
			}
			
			if ((collider.gameObject.name.Equals("Mushroom") && _currentState != States.eat)) {
				_attackingMushroom = collider.gameObject.GetComponent<MushroomBase>();
				SetState(States.eat);
			}
		}
		
		// Objects named destroyable also start eating while walking. Their MushroomBase becomes
		// the target that TomtomEatState damages.
		if (collider.gameObject.name.Equals("destroyable") && _currentState == States.walk) {
			_attackingMushroom = collider.gameObject.GetComponent<MushroomBase>();
			SetState(States.eat);
		}

		
		
	}
	
	void OnTriggerStay2D ( Collider2D collider  )
	{
		if (destroyed) {
			return;
		}
		GameObject go = collider.gameObject;
		if ((go.name.Equals("Mushroom"))) {
		}
		
	}
	
	void OnTriggerExit2D (Collider2D collider) {
		if (destroyed) {
			return;
		}
		
		if (collider.gameObject.name.Equals("Mushroom")) {
			
		}
		
	}

	void OnCollisionEnter2D (Collision2D collision) {
		if (destroyed) {
			return;
		}
		
		if ((collision.gameObject.tag.Equals("Player")) ) {
				// A player touching this enemy while in CharacterMoveAttackState kills it. In any
				// other player state, the player loses a life, whatever this enemy's state unless
				// it is destroyed.
				if (_gameLogic.character.FSM.currentState is CharacterMoveAttackState) {
					SetState(States.death);
				} else {
					_gameLogic.character.loseLife();
				}

		}

		// Unlike the trigger path, this solid contact with Mushroom starts eating from any state
		// except eat.
		if ((collision.gameObject.name.Equals("Mushroom")  && _currentState != States.eat)) {
			_attackingMushroom = collision.gameObject.GetComponent<MushroomBase>();
			SetState(States.eat);	
		}

	}
	
	
	
		
}

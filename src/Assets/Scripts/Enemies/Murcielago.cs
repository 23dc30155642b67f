	/*
	 * An enemy driven by a FiniteStateMachine whose states are components added to this
	 * GameObject. InitObject builds the machine, caches the child animator, sets up a death-sound
	 * AudioSource and enters initialState. SetState maps the enum to a state component. StartFight
	 * with a matching zone id starts flying, and HandleDestroy routes into death.
	 */
	using UnityEngine;

public class Murcielago : EnemyBase
{
	
	private FiniteStateMachine<Murcielago> _FSM;
	private States _currentState;
	public enum States
	{
		fly,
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
		
		_FSM = new FiniteStateMachine<Murcielago>(this);
		
		_animations = gameObject.GetComponentInChildren<tk2dSpriteAnimator>();
		
		_audioSource = gameObject.AddComponent<AudioSource>();
		_audioSource.volume = 0.8f;
		AudioClip deathSound =  (AudioClip)Resources.Load("Sounds/glotom_die");
		_audioSource.clip = deathSound;
		// With the default inactive, this only records the state, because the inactive case adds
		// no component.
		SetState(initialState);
	}
	
	public void SetState (States state) {
		_currentState = state;
		
		switch (state) {
			case States.fly:
				_FSM.ChangeState(gameObject.AddComponent<MurcielagoFlyState>());
			break;
			
		
			case States.eat:
			break;
			
			// Points are awarded as death is entered, at the enemy's current position.
			case States.death:
				_gameLogic.AddPoints(pointValue,true,new Vector2(gameObject.transform.position.x,gameObject.transform.position.y));
				_FSM.ChangeState(gameObject.AddComponent<MurcielagoDeathState>());
			break;
			
			
			case States.damage:
			break;
			
			case States.inactive:
			break;
			
			
		}
	}
	
	public override void HandleDestroy () {
		Debug.Log("HANDLE DESTROY");
		SetState(States.death);
	}
	
	void StartFight (int zoneId_) {
		if (zoneId_ == zoneId) {
			SetState(States.fly);
		}
		
	}
	
	
	/// <summary>
	/// The damage case adds no state component, so a hit only changes the recorded state and leaves
	/// the current behaviour running.
	/// </summary>
	public override void HandleHit () {
		Debug.Log("HANDLE HIT :" + currentEnergy);
		SetState(States.damage);
	}
	
	
	void OnTriggerEnter2D ( Collider2D collider  )
	{
		
		if (destroyed) {
			return;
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
	
	void OnTriggerExit2D (Collider2D collider)
	{
		
		if (destroyed) {
			return;
		}
		
	}
	
	void OnCollisionEnter2D (Collision2D collision) {

	}
	
	
	
		
}

/*
 * Base for collectible power-ups. Start fetches the GameLogic object, applies the configured
 * state, where staticState turns the collider into a trigger, and then calls the onStart hook for
 * subclasses. A contact from an object named HeadCollider or tagged Player, by trigger or
 * collision, calls consume. Consume awards points, plays the character's eat animation and hides
 * the renderer once. ResetValues makes the pickup collectible again.
 */
using UnityEngine;

public class PowerUpBase : MonoBehaviour {

	public enum States {
		mobileState = 0,
		staticState = 1,
	}

	public Transform consumeEffectPrefab;
	public int pointValue = 50;
	public Transform pointMessagePrefabs;
	public AudioClip audioClip;
	public AudioSource audioSource;

	protected bool isConsumed = false;

	bool isFlying = false;
	bool onFloor = false;

	public States currentState;

	protected GameLogic _gameLogic;
	/// <summary>
	/// Null until Start has run.
	/// </summary>
	public GameLogic gameLogic
	{
		get
		{
			return _gameLogic;
		}
	}


	public void SetState(States state){
		currentState = state;
		switch (state) {
		// mobileState leaves the collider as configured.
		case States.staticState:
			GetComponent<Collider2D>().isTrigger=true;
			break;
		}
	}


	public AudioClip consumeAudioClip;



	// Use this for initialization
	void Start () {
		_gameLogic = GameObject.Find ("GameLogic").GetComponent<GameLogic> ();
		SetState(currentState);
		onStart ();
	}

	protected virtual void onStart(){
		// Subclasses that override onStart and call this base, as Bloon does, get this source,
		// which plays at volume 0.3.
		if (consumeAudioClip) {			
			gameObject.AddComponent<AudioSource>();
			gameObject.GetComponent<AudioSource>().clip = consumeAudioClip;
			gameObject.GetComponent<AudioSource>().volume = 0.3f;
		}
	}

	public virtual bool consume (){
		// A second contact returns false and awards nothing.
		if (isConsumed) {			
			return false;
		}
		isConsumed = true;

		_gameLogic.AddPoints(pointValue,false,new Vector2(0,0));
		_gameLogic.character.ShowEatAnim ();
		GetComponent< Renderer > ().enabled = false;
		return true;
	}

	protected void onPlayAudioClip(){
		if (consumeAudioClip) {
			GetComponent<AudioSource>().clip = consumeAudioClip;
			GetComponent<AudioSource>().Play();
		}
	}

	void OnTriggerEnter2D(Collider2D collider){

		if (collider.name.Equals ("HeadCollider")) {
			consume();
		}else{			
			if(collider.tag.Equals("Player")){
				consume();
			}
		}
	}

	void OnCollisionEnter2D(Collision2D collision){
		
		if (collision.collider.name.Equals ("HeadCollider")) {
			consume();
		}else{			
			if(collision.collider.tag.Equals("Player")){
				consume();
			}
		}
	}

	public void CreateConsumeEffect(){
		if (!consumeEffectPrefab) {
			return;
		}	
		Vector3 pos = transform.position;
		// The effect is placed at z -2 and kept at the scene root.
		pos.z = -2;
		Transform consumeEffect = Instantiate(consumeEffectPrefab,pos,Quaternion.identity)as Transform;
		consumeEffect.parent = null;
	}

	public virtual void ResetValues(){
		isConsumed = false;
		GetComponent< Renderer>().enabled = true;
	}


	void Update2 () {

		if (isConsumed) {
			return;
		}
	}

	void Deactive(){
		ResetValues ();
	}
}

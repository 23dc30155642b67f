	/*
	 * A floating ship enemy whose behaviour lives in state components driven by a
	 * FiniteStateMachine. Start creates the machine, turns off gravity, finds the scene objects
	 * named Character and ReySapo, then enters idle or pursuit according to currentState. The
	 * state components read initIdlePos, isFloating, floorDetectorPos and character from this
	 * object. DropObject spawns objectToDrop at shootPos.
	 */
	using UnityEngine;

public class NaveSapo : MonoBehaviour {
	
	public tk2dSpriteAnimator animations;
	internal Character character;
	internal ReySapo reySapo;
	public Transform floorDetectorPos;
	public FiniteStateMachine<NaveSapo> FSM;
	public Transform shootPos;
	public Transform objectToDrop;
	public AudioClip naveSapoDropSound;
	public AudioClip risaAudioClip;
	#region Enums
	public enum States
	{
		idle,
		persuit
	}
	#endregion
	
	#region Vars
	/// <summary>
	/// Set in the inspector and read only once, by SetInitState, so changing it later does not
	/// switch states.
	/// </summary>
	public States currentState = States.idle;
	public bool isFloating = true;
	public Vector3 initIdlePos;
	public float floatYPosition = 0;
	public float animationTimeElapsed = 0f;
	public float animationTime = 2f;
	#endregion
	
	
	void Start () {
		FSM = new FiniteStateMachine<NaveSapo>(this);
		GetComponent<Rigidbody2D>().gravityScale = 0f;
		character = GameObject.Find("Character").GetComponent<Character>();
		reySapo = GameObject.Find("ReySapo").GetComponent<ReySapo>();
		SetInitState();
	}

	private void SetInitState () 
	{
		switch (currentState) {
			case States.idle:
			SetIdleState();
			break;	
			
			case States.persuit:
			SetPersuitState();
			break;	
		}
		
	}
	
	public FSMState<NaveSapo> SetIdleState () {
		// Captured before the state change, because the idle state bobs around this point.
		initIdlePos = GetComponent<Rigidbody2D>().transform.position;
		FSMState<NaveSapo> state = gameObject.AddComponent<NaveSapoIdleState>();
		FSM.ChangeState(state);
		return state;
	}
	
	public FSMState<NaveSapo> SetPersuitState () {
		FSMState<NaveSapo> state = gameObject.AddComponent<NaveSapoPersuitState>();
		FSM.ChangeState(state);
		return state;
	}

	// Update is called once per frame
	void Update () 
	{
	}
	
	public void DropObject() {
		
		gameObject.GetComponent<AudioSource>().PlayOneShot(naveSapoDropSound);
		
		Vector3 shootPosition = shootPos.position;
		Transform droppedObject = Instantiate(objectToDrop, shootPosition, Quaternion.identity) as Transform;
		droppedObject.parent = null;
	}
	
	void OnCollisionEnter2D ( Collision2D collision  ){
	}

	
}

using UnityEngine;

/// <summary>
/// Base for objects that have energy and are destroyed when it reaches zero. Subclasses hook in
/// through InitObject, HandleHit and HandleDestroy.
/// </summary>
public class DestroyableBase : MonoBehaviour {

	/// <summary>
	/// The maximum energy.
	/// </summary>
	public float maximumEnergy = 1f;
	/// <summary>
	/// The current energy.
	/// </summary>
	public float currentEnergy = 1f;
	/// <summary>
	/// The point value.
	/// </summary>
	public int pointValue = 100;
	
	
	protected GameLogic _gameLogic;
	
	/// <summary>
	/// Property gameLogic.
	/// </summary>
	public GameLogic gameLogic {
		get {
			return _gameLogic;
		}
	}
	
	public bool notifyDestroyedObject = false;
	/// <summary>
	/// The destroyed.
	/// </summary>
	public bool destroyed;
/// <summary>
/// The explotion prefab.
/// </summary>
	public Transform explotionPrefab;
	/// <summary>
	/// The destroyed sound.
	/// </summary>
	public AudioClip destroyedSound;
	private AudioSource _audio;
	
	protected void OnDestroyedSound(){
		
		if (destroyedSound){
			
			GetComponent<AudioSource>().clip = destroyedSound;
			GetComponent<AudioSource>().Play();
		}
	}
	
	public void DestroyedSound()
	{
		OnDestroyedSound();
	}
	
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
		InitObject();
	}
	
	/// <summary>
	/// Handles the init destroyable object
	/// </summary>
	public virtual void  InitObject ()
	{
		
		// Requires a scene object named "GameLogic". Find returns null otherwise, and GetComponent
		// then throws.
		_gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		if (destroyedSound){
			
			gameObject.AddComponent<AudioSource>();
			gameObject.GetComponent<AudioSource>().clip = destroyedSound;
		}
		
		SetEnergyToFull ();
	}
	
	public void SetEnergyToFull()
	{
		currentEnergy = maximumEnergy;
	}
	
	/// <summary>
	/// Damage the object.
	/// </summary>
	/// <param name='energyDamage'>
	/// The amount of energy to subtract.
	/// </param>
	public bool Damage(float energyDamage)
	{
		// Once destroyed, further damage is ignored: HandleHit is not called and the result is
		// true.
		if(destroyed)
		{
			return destroyed;
		}
		
		// HandleHit runs before the subtraction, so overrides see the pre-hit energy.
		HandleHit();
		
		currentEnergy -= energyDamage;
		
		if(currentEnergy <= 0)
		{
			// Energy is clamped, e.g. 1 minus damage 1.5 gives 0, not -0.5.
			currentEnergy = 0;
			HandleDestroy();
			destroyed = true;
		}
		
		return destroyed;
	}
	
	public virtual void  HandleHit ()
	{
	}
	
	public virtual void HandleDestroy()
	{
		DestroyedSound();
		
		destroyed = true;
		
		_gameLogic.ObjectDestroyed(this);
	}
	
	public void CreateExplotion()
	{
		Vector3 pos = transform.position;
		// The explosion always gets z = -4, whatever this object's depth.
		pos.z = -4;
		Transform explotionObj = Instantiate(explotionPrefab, pos, Quaternion.identity) as Transform;
		explotionObj.parent = null;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Removal waits until the destroyed sound has finished, or happens at once when there is
		// no AudioSource.
		if (destroyed){ 
			if (!gameObject.GetComponent<AudioSource>() || !gameObject.GetComponent<AudioSource>().isPlaying)
			    Destroy(gameObject);
			return;
		}
	}
}

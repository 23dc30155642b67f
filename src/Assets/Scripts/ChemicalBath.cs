/*
 * Runs a bath stop. The first Player trigger plays the door sound and the "bathdoor" animation,
 * registers this bath as gameLogic.currentBath and calls SetBathroomState; Update then hides the
 * door after 0.8 s. SetBrakeState swaps in the broken look, SetInitState restores the intact one,
 * and leaving view resets and disables the object so it can be shown again.
 */
using UnityEngine;

public class ChemicalBath : MonoBehaviour {
	private GameLogic gameLogic;
	
	private bool used = false;
	
	public tk2dSpriteAnimator doorAnim;
	
	public GameObject explotion;
	
	public LandingTarget targetLanding;
	
	public GameObject backSprite;
	public GameObject frontSprite;
	public GameObject brakeSprite;
	
	private float enterTimeElapsed;
	private float timeToFadeOut = 0.8f;
	
	bool fadeOutApplied = false;
	
	public Transform characterLockPos;

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
	void Deactive()
	{
	}
	
	public void SetInitState()
	{
		used=	false;
		explotion.SetActive(false);
		brakeSprite.SetActive(false);
		frontSprite.SetActive(true);
		backSprite.SetActive(true);
		
		doorAnim.gameObject.SetActive(true);
		doorAnim.SetFrame(0);
	}
	
	public void SetBrakeState(){
		explotion.SetActive(true);
		brakeSprite.SetActive(true);
		frontSprite.SetActive(false);
		backSprite.SetActive(false);
		
		doorAnim.gameObject.SetActive(false);
	}
	
	    void OnTriggerEnter2D(Collider2D collider) {
		// used stays set until SetInitState clears it, so one visit triggers once.
		if (used)
			return;
        if (collider.tag.Equals("Player")) {
			//PLAY DOOR SOUND
			GetComponent<AudioSource>().Play();
			
			// currentBath must be set before SetBathroomState, which runs right after.
			gameLogic.currentBath = this;
			used = true;
			doorAnim.Play("bathdoor");
			
			gameLogic.SetBathroomState();
        }
    }
	
	void OnBecameInvisible(){
		Vector2 landingTargetInvisible = targetLanding.transform.position;
		 landingTargetInvisible.x = transform.position.x;
		
		// The intact state is restored before disabling, so the bath looks whole and accepts the
		// player when reactivated.
		SetInitState();
		
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(used && !fadeOutApplied)
		{
			// Once used, time accumulates until it passes timeToFadeOut (0.8 s), then the door
			// object is turned off.
			enterTimeElapsed += Time.deltaTime ;
			if (enterTimeElapsed > timeToFadeOut)
			{
				doorAnim.gameObject.SetActive(false);
			}
		}
	}
}

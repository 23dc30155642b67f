/*
 * A bonus balloon pickup built on PowerUpBase that pulses in scale and drifts left. It shows
 * itself only when the endless module manager allows both a next balloon and a bonus. On pickup it
 * plays its sound and consume animation, reports the bonus to game logic, and hides once the
 * animation ends.
 */
using UnityEngine;

public class Bloon : PowerUpBase {

	public tk2dSpriteAnimator anim;
	public EndlessGameModuleManager moduleManager;
	public Vector2 initPos  = new Vector2(0,0);
	public float initLeftSpeed = -4;

	bool isActive = true;


	/// <summary>
	/// Runs from PowerUpBase.Start after game logic is found. The base call keeps the consume audio
	/// setup, and the tween adds 0.1 to x and y scale over 0.1 seconds, looping back and forth.
	/// </summary>
	protected override void onStart(){
		base.onStart ();
		initPos = transform.position;
		moduleManager = GameObject.Find ("MainGameModuleManager").GetComponent<EndlessGameModuleManager> ();
		iTween.ScaleAdd (gameObject, iTween.Hash ("x", 0.1f, "y", 0.1f, "easeType", "easeInQuad", "time", 0.1f,"looptype", "pingPong"));
	}

	/// <summary>
	/// Runs on every enable, so the manager is looked up again here. BallonCreated is reported
	/// before the balloon is shown.
	/// </summary>
	void OnEnable(){
		moduleManager = GameObject.Find ("MainGameModuleManager").GetComponent<EndlessGameModuleManager> ();
		Debug.Log ("MODULE MANAGER!");
		if( moduleManager.showNextBaloon == false || moduleManager.showBonus == false){
			Deactivate ();
		}else{
			moduleManager.BallonCreated();
			Activate();
		}
	}

	public void Activate(){
		isActive = true;
		GetComponent< Renderer>().enabled = true;
		GetComponent<Collider2D>().enabled = true;
	}

	public void Deactivate(){
		isActive = false;
		GetComponent< Renderer>().enabled = false;
		GetComponent<Collider2D>().enabled = false;
	}

	/// <summary>
	/// Returns true whether or not this call did the consuming. The renderer stays on until the
	/// consume animation completes.
	/// </summary>
	public override bool consume (){
		if (isConsumed) {
			return isConsumed;
		}
		isConsumed = true;
		GetComponent<AudioSource> ().Play ();
		anim.Play ("consume");
		anim.AnimationCompleted = OnConsumeAnimationComplete;
		gameLogic.BonusItemCollected ();
		return isConsumed;
	}

	void OnConsumeAnimationComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip){
		GetComponent<Renderer> ().enabled = false;
	}

	


	public override void ResetValues(){

		transform.position = initPos;
		anim.Play ("idle");
		isConsumed = false;
		GetComponent<Renderer>().enabled = true;
	}

	void Update () {

		Vector2 forwardVelocity = new Vector2 (-2, 0);
		GetComponent<Rigidbody2D>().velocity = forwardVelocity;

	}
}

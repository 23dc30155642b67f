/*
 * Slides a target back and forth between points 8 units on either side of where InitTarget finds
 * it. Each leg is an iTween move named "this" whose oncomplete starts the opposite leg. The first
 * Player collision stops the moves and marks the target used; ResetValues clears the flag and
 * disables the object.
 */
using UnityEngine;

public class LandingTarget : MonoBehaviour {
	
	public Vector2 initPos;
	public Vector2 leftLimit;
	public Vector2 rightLimit;
	
	public GameLogic gameLogic;
	
	private bool used = false;
	
	// Use this for initialization
	void Start () {
		
	}
		
	private void GoRight(){

		// The move amount is measured from the current position, so each leg ends exactly on its
		// limit; each leg lasts 4 s.
		iTween.MoveBy(gameObject, iTween.Hash("x", rightLimit.x-transform.position.x, "easeType", "linear", "time", 4, "oncomplete", "GoLeft", "name", "this"));
		
	}
	private void GoLeft(){
		iTween.MoveBy(gameObject, iTween.Hash("x", leftLimit.x-transform.position.x, "easeType", "linear", "time", 4, "oncomplete", "GoRight", "name", "this"));
	}
	
	void DestroyTweens(){
		iTween.StopByName(gameObject, "this");
	}
	
	/// <summary>
	/// Example: start x = 10 gives limits 2 and 18; the target jumps to 18, then moves -16 over 4
	/// s.
	/// </summary>
	public void InitTarget(){
		leftLimit	= transform.position;
		leftLimit.x -= 8;
		rightLimit	= transform.position;
		rightLimit.x += 8;
		// Assigning a Vector2 to position sets z to 0.
		transform.position = rightLimit;
		GoLeft();
	}
	
	void OnCollisionEnter2D(Collision2D collision) {
		if (used)
			return;
		if (collision.collider.tag.Equals("Player")) {
			DestroyTweens();
			used = true;
		}
		
	}
	
	public void ResetValues()
	{
		used=	false;
		gameObject.SetActive(false);
	}

	void Deactive()
	{
		ResetValues();
	}

	// Update is called once per frame
	void Update () {
	}
}

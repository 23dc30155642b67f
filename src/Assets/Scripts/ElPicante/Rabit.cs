/*
 * Drives an animated walker through a small state machine: SetState stores the state and applies
 * its physics and animation, SetDirection mirrors the sprite by flipping the animator's x scale,
 * and Update pushes a fixed horizontal speed only while walking.
 */
using UnityEngine;

public class Rabit : MonoBehaviour
{
	public enum States
	{
		walk,
		idle,
		festejo
	} 
	
	public enum Direction
	{
		left,
		right
		
	} 
	
	public Transform target;
	public States currentState;
	public tk2dSpriteAnimator animations;
	public Vector3 targetPos;
	public Vector3 thisPos;
	public Direction direction;
	
	private void Start ()
	{
		animations = GetComponent ("tk2dSpriteAnimator") as tk2dSpriteAnimator;
		
		// Applies the inspector-chosen state and direction so physics and animation match them
		// from the first frame.
		SetState (currentState);
		SetDirection (direction);
	}
	
	public void SetState (States state)
	{
		currentState = state;
			
		switch(state) {
		case States.walk:
			SetWalkState ();
			break;
		case States.idle:
			SetIdleState ();
			break;
		case States.festejo:
			SetFestejoState ();
			break;
		}
	}
	
	private void FestejoState()
	{
		animations.Play("festejo");
	}
	
	public void SetWalkState()
	{
		// Walking makes the collider solid and the body dynamic so it lands and collides; idle and
		// festejo switch both back to trigger and kinematic.
		GetComponent<Rigidbody2D>().GetComponent<Collider2D>().isTrigger = false;
		animations.Play("run");
		GetComponent<Rigidbody2D>().isKinematic = false;
	}
	
	public void SetIdleState()
	{
		GetComponent<Rigidbody2D>().GetComponent<Collider2D>().isTrigger = true;
		GetComponent<Rigidbody2D>().isKinematic = true;
		animations.Play("idle");
	}
	
	public void SetFestejoState()
	{
		GetComponent<Rigidbody2D>().GetComponent<Collider2D>().isTrigger = true;
		GetComponent<Rigidbody2D>().isKinematic = true;
		animations.Play("festejo");
	}
	
	public void SetDirection (Direction newDirection)
	{
		direction = newDirection;		
		switch(newDirection) {
		case Direction.left:
			// Left keeps the unflipped scale of 1 and right uses -1 on x.
			animations.transform.localScale = new Vector3(1f, 1f, 1f);
			break;
		case Direction.right:
			animations.transform.localScale = new Vector3(-1f, 1f, 1f);
			break;
		}
	}
	
	public void OnLevelCompleteState()
	{
		
	}

	private void Update ()
	{
		
		switch (currentState) {
		case States.walk:
			if (direction == Direction.left) {
				// Each walking frame resets x speed to 20 toward the facing side and subtracts 5
				// from the current y velocity, so fall speed grows by 5 per frame on top of
				// gravity; e.g. y of -10 becomes -15.
				GetComponent<Rigidbody2D>().velocity = new Vector2 (-20f, GetComponent<Rigidbody2D>().velocity.y - 5);
			} else {
				GetComponent<Rigidbody2D>().velocity = new Vector2 (20f, GetComponent<Rigidbody2D>().velocity.y - 5);
			}
			break;
		case States.idle:
			break;
		}
	}
}

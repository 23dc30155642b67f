/*
 * Sets the object named "Character" to a chosen animation state and facing. This happens at once
 * in init when changeOnCollide is false, or otherwise when something named "Rabit" collides with
 * this object. The finish flag set at that moment is what onWork returns.
 */
using UnityEngine;

public class DuendeChangeAnimationStateAction : GameAction {
	public enum Direction { left, right }
	public enum States { walk, idle, festejo, prepareArcher }
	public Direction direction = Direction.left;
	public States stateToChage = States.idle;
	public bool changeOnCollide = true;

	Character character;

	// Use this for initialization
	override public void init () 
	{
		character = GameObject.Find("Character").GetComponent<Character>();
		if(!changeOnCollide)
		{
			ChangeToState();
			SetDirection();
			finish = true;
		}
	}

	void ChangeToState()
	{
		// walk matches no branch, so picking it leaves the animation state alone and only the
		// direction is applied.
		if(stateToChage == States.idle)
			character.SetMoveIdleState();
		else if(stateToChage == States.festejo)
				character.SetFestejoState();
		else if(stateToChage == States.prepareArcher)
			character.SetPrepareArcherState();
	}

	void SetDirection()
	{
		if(direction == Direction.left)
			character.SetDirection(Character.Direction.left);
		else if(direction == Direction.right)
			character.SetDirection(Character.Direction.right);
	}

	/// <summary>
	/// Set together with the state change; onWork reports completion from this flag alone.
	/// </summary>
	bool finish = false;

	override protected bool onWork()
	{
		if(finish)
			return true;
		return false;
	}

	void OnCollisionEnter2D(Collision2D collision)
	{
		if(!changeOnCollide)
			return;
		// Only a collider whose object is named exactly "Rabit" triggers the change.
		if(collision.collider.name == "Rabit")
		{
			finish = true;
			ChangeToState();
			SetDirection();
		}
	}
		
	void OnColliderEnter2D(Collider2D collider)
	{
		if(!changeOnCollide)
			return;
		if(collider.name == "Rabit")
		{
			finish = true;
			ChangeToState();
			SetDirection();
		}
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

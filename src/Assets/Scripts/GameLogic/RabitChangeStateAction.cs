/*
 * Sets the state and facing of a Rabit component found by object name. This happens at once in
 * init when changeOnCollide is false, or otherwise on contact with an object named "Rabit". onWork
 * reports the action as done once either path has set finish.
 */
using UnityEngine;

public class RabitChangeStateAction : GameAction {
	public enum Direction { left, right }
	public enum States { walk, idle }
	public Direction direction = Direction.left;
	public States stateToChage = States.idle;
	public bool changeOnCollide = true;

	Rabit rabit;

	/// <summary>
	/// Only selects which object is changed. The collision checks below still compare against the
	/// literal "Rabit".
	/// </summary>
	public string objectString = "Rabit";

	// Use this for initialization
	override public void init () 
	{
		rabit = GameObject.Find(objectString).GetComponent<Rabit>();
		if(!changeOnCollide)
		{
			ChangeToState();
			SetDirection();
			finish = true;
		}
	}

	void ChangeToState()
	{
		// Both enum values map one-to-one onto Rabit.States.
		if(stateToChage == States.idle)
			rabit.SetState(Rabit.States.idle);
		else if(stateToChage == States.walk)
			rabit.SetState(Rabit.States.walk);
	}

	void SetDirection()
	{
		if(direction == Direction.left)
			rabit.SetDirection(Rabit.Direction.left);
		else if(direction == Direction.right)
			rabit.SetDirection(Rabit.Direction.right);
	}

	bool collide = false;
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
		// Sets finish before applying the change, so onWork completes on its next call.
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

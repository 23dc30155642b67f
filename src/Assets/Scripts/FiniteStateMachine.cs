using System;
using UnityEngine;

//  
// This is a Finite State Machine class.
// T is the Game Object's script type
//	
public class FiniteStateMachine<T>
{
	private T Owner;
	
	private FSMState<T> _currentState;
	
	private FSMState<T> _previousState;

    //Constructor
    public FiniteStateMachine(T owner)
    {
		 _currentState = null; 
		 _previousState = null;   
		 Owner = owner;
	}

	//return the current active the state
	public FSMState<T> currentState { get { return _currentState; } }

	//call the update function of the active state - has to be called from an Update function
	public void Update()
	{
		if(_currentState != null)
		{ 
			_currentState.Execute();
		} 
	}
	
	//this method performs state changes
	public void ChangeState(FSMState<T> NewState)
	{
		//if a state is already active
		if(_currentState != null)
		{   
			_currentState.Exit(); 		//reset current state

			//destroy components if you have to
			_currentState.Destroy();
			
			// When the current state is also of type T, the change stops here. NewState is not
			// entered and _currentState still refers to the exited state.
			if(_currentState is T) //if your state is coming back to normal we are done
			return;		
		}

		//set previous state
		_previousState = _currentState; 

// With a null NewState, the old state is exited and recorded as previous but remains
// _currentState.
if(NewState != null)
		{
		_currentState = NewState;
		
		_currentState.Init(Owner, this);
		_currentState.Enter();
		}
	}	
	
	//this method performs jump back
	public void GoToPreviousState()
	{
		//we can't go back if a state has never been reached before
		if(_previousState != null)
		{
			// The previous instance was destroyed on exit, so a fresh component of its type is
			// added to the current state's GameObject.
			ChangeState((FSMState<T>)_currentState.gameObject.AddComponent(_previousState.GetType()));
		}
	}
}

/// <summary>
/// This variant never destroys states on exit, so GoToPreviousState re-enters the same instance.
/// </summary>
public class FiniteStateMachine2<T>
{
	private T Owner;
	
	 public FSMState2<T> CurrentState;
	
	private FSMState2<T> PreviousState;
	
	private FSMState2<T> NextState;

	//Constructor
    public FiniteStateMachine2(T owner)
    {
		 CurrentState = null; 
		 PreviousState = null;   
		 NextState = null;  
		 Owner = owner;
	}

	//call the update function of the active state - has to be called from an Update function
	public void Update()
	{
		if(CurrentState != null)
		{ 
			CurrentState.Execute();
		} 
	}
	
	//this method performs state changes
	public void ChangeState(FSMState2<T> NewState)
	{
		
		if(CurrentState != null)
		{   
			CurrentState.Exit(); 		//reset current state

			if(CurrentState is T) //if your state is coming back to normal we are done
			return;		
		}

		//set previous state
		PreviousState = CurrentState; 

		if(NewState != null)
		{
			CurrentState = NewState;
		
			CurrentState.Init(Owner, this);
			CurrentState.Enter();
		}

	}	
	
	//this method performs jump back
	public void GoToPreviousState()
	{
		//we can't go back if a state has never been reached before
		if(PreviousState != null)
		{
			// Going back makes the current state the previous one, so repeated calls alternate
			// between two states.
			ChangeState(PreviousState);
		}
	}

	//this method performs jump forward
	public void GoToNextState()
	{
		//we can't go forward if no next state is set
		if(NextState != null)
		{
			ChangeState(NextState);
		}
	}

}

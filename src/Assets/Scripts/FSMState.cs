using UnityEngine;
//  
// This is a Finite State Machine interface.
// T is the Game Object's script type
//	
public class FSMState<T> : MonoBehaviour
{
	public FiniteStateMachine<T> FSM;
    public T Owner;	// reference to the Game Object's script
	
	/// <summary>
	/// Init must run before Enter, Execute or Exit, because Owner and FSM stay null until it is
	/// called.
	/// </summary>
	public virtual void Init(T owner, FiniteStateMachine<T> fsm)
	{
		Owner = owner;  
		FSM = fsm;
	}
	
	//this method performs instant initialization and initial transitory actions when state becomes active - like an OnEnable method
	public virtual void Enter() {}
	//this method is called from every frame - like an Update method
	public virtual void Execute() {}
	//this method gets called when state is about to become non-active  - like an OnDisable method
	public virtual void Exit(){}
	/// <summary>
	/// Removes only this state component and leaves its GameObject in place; Unity performs the
	/// destroy at the end of the frame.
	/// </summary>
	public void Destroy() {Destroy(this);}
}


//  
// This is a Finite State Machine interface.
// T is the Game Object's script type
//	
public class FSMState2<T> : MonoBehaviour
{
	public FiniteStateMachine2<T> FSM;
    public T Owner;	// reference to the Game Object's script

  /// <summary>
  /// Must be called before the state is used, since Owner and FSM are unset until then.
  /// </summary>
  virtual public void Init(T owner, FiniteStateMachine2<T> fsm)
	{
		Owner = owner;  
		FSM = fsm;
	}
	
	//this method performs instant initialization and initial transitory actions when state becomes active - like an OnEnable method
	 virtual public void Enter() {}
	//this method is called from every frame - like an Update method
	 virtual public void Execute() {}
	//this method gets called when state is leaving  - like an OnDisable method
	 virtual public void Exit() {}
}

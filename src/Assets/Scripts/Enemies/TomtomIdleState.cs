	/*
	 * Does nothing on entry, during Execute or on exit.
	 */
	using UnityEngine;

public class TomtomIdleState : FSMState<Tomtom>
{
	
	
	
	public override void Enter()
	{
		
	}
	
	public override void Execute()
	{
		
		
	}
	
	public override void Exit() {
		
	}
}

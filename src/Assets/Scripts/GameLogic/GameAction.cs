/*
 * Base for actions: work runs one step through onWork and calls onTerminate as soon as that step
 * reports done.
 */
using UnityEngine;

public class GameAction : MonoBehaviour 
{
	virtual public void init() 
	{	}

	public bool work()
	{
		bool done = onWork();
		if(done)
			onTerminate();
		return done;
	}

	virtual protected bool onWork()
	{
		// Actions that only override init use this default and so finish on their first work call.
		return true;
	}

	virtual protected void onTerminate()
	{	}
}

/*
 * Shows this object's renderer for waitingTime seconds, then finishes and destroys the object.
 */
using UnityEngine;

public class ShowDialogAction : GameAction 
{
	public float waitingTime;

	void Start()
	{
		// The renderer stays hidden from Start until init turns it back on.
		GetComponent<Renderer>().enabled = false;
	}

	// Use this for initialization
	override public void init () 
	{
		GetComponent<Renderer>().enabled = true;
	}
	
	float timeElapsed = 0.0f;

	override protected bool onWork()
	{
		timeElapsed += Time.deltaTime;
		if(timeElapsed > waitingTime)
			return true;
		return false;
	}

	override protected void onTerminate()
	{
		if (gameObject.activeInHierarchy) {
			Destroy(gameObject);
		}
	}
}

using UnityEngine;

public class Ballon : EnemyBase {
	
	// Use this for initialization
	public override void  InitObject ()
	{
		base.InitObject ();
		// Set after base.InitObject so this value overrides whatever the base assigns.
		maximumEnergy = 0.5f;
	}
	public override void  HandleDestroy ()
	{
		CreateExplotion();
		_gameLogic.AddPoints(pointValue, true, gameObject.transform.position);
		_gameLogic.ObjectDestroyed(this);
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		// A constant upward force every frame makes the balloon rise.
		GetComponent<Rigidbody2D>().AddForce(new Vector2(0,60.5f));
	}
}

/*
 * Hydrant obstacle whose animator stays hidden and idle until destruction. Destruction reveals and
 * starts it, spawns an explosion, and optionally shrinks the collider.
 */
using UnityEngine;

public class Hidrante : ObstacleBase {

	public tk2dSpriteAnimator anim;

	// Use this for initialization
	void Start () {
		// Hidden here and again in SetInitState, so a reset obstacle also starts without the
		// animation.
		anim.enabled = false;
		anim.GetComponent<Renderer> ().enabled = false;
		InitObstacle ();
	}

	public override void SetInitState ()
	{
		base.SetInitState ();
		anim.enabled = false;
		anim.GetComponent<Renderer> ().enabled = false;

	}

	public override void SetStateDestroy ()
	{
		anim.enabled = true;
		anim.GetComponent<Renderer> ().enabled = true;
		CreateExplotion ();
		
		// Both the collider's size and its offset are swapped together, so the destroyed shape
		// stays aligned.
		if(changeSizeOnDestroy){
			gameObject.GetComponent<BoxCollider2D>().size =  destroyedColliderSize;
			gameObject.GetComponent<BoxCollider2D>().offset = destroyedColliderCenter;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}

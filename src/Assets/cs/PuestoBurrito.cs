/*
 * Burrito stand obstacle. It shows a still animator frame until destroyed, then hides it, swaps in
 * destroyedSprite, explodes, and optionally reshapes its collider.
 */
using UnityEngine;

public class PuestoBurrito : ObstacleBase {

	public tk2dSpriteAnimator anim;

	// Use this for initialization
	void Start () {
		InitObstacle ();
	}

	public override void SetInitState ()
	{
		base.SetInitState ();
		anim.enabled = false;
		// The renderer stays visible while animation is off, so one frame shows.
		anim.GetComponent<Renderer> ().enabled = true;
	}

	public override void SetStateDestroy ()
	{
		anim.enabled = false;
		anim.GetComponent<Renderer> ().enabled = false;
		// Swapped in so the destroyed look replaces the hidden animator.
		spriteRenderer.sprite = destroyedSprite;
		CreateExplotion ();
		
		if(changeSizeOnDestroy){
			gameObject.GetComponent<BoxCollider2D>().size =  destroyedColliderSize;
			gameObject.GetComponent<BoxCollider2D>().offset = destroyedColliderCenter;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}

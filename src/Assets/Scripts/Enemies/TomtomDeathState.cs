	/*
	 * Turns the enemy into a trigger that is launched up and right and spun, plays die and reports
	 * it destroyed. After more than three seconds, it creates an explosion and destroys the
	 * GameObject.
	 */
	using UnityEngine;

public class TomtomDeathState : FSMState<Tomtom>
{
	public override void Enter()
	{
		
		Owner.GetComponent<Collider2D>().isTrigger = true;
		Owner.gameLogic.gameCamera.DoRumble(4,0.1f);
		Owner.GetComponent<Rigidbody2D>().isKinematic =  false;
		Owner.GetComponent<Rigidbody2D>().fixedAngle = false;
		Owner.GetComponent<Rigidbody2D>().velocity = new Vector2(8f,8f);
		Owner.GetComponent<Rigidbody2D>().AddTorque(-80-Random.Range(40,80));
		Owner.animations.Play("die");
		// When the die clip completes, this callback holds the animator on frame 26 and stops it.
		Owner.animations.AnimationCompleted = FreezeAnimation;
	
		Owner.gameLogic.ObjectDestroyed(Owner);
		
	}
	
	private void FreezeAnimation(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		Owner.animations.SetFrame(26);
		Owner.animations.Stop();
	}
	
	
	float stateTime;
	private void Update()
	{
		stateTime+= Time.deltaTime;
		if (stateTime > 3f) {
			Owner.CreateExplotion();
			Destroy(Owner.gameObject);
		}
	}
	
	public override void Exit() {
		
	}
}

	/*
	 * Plays the object's sprite animation once and destroys the object when the clip's completion
	 * callback fires.
	 */
	using UnityEngine;

public class HumoCorre : MonoBehaviour {
	
	public tk2dSpriteAnimator anim;
	// Use this for initialization
	void Start () {
		anim = gameObject.GetComponent<tk2dSpriteAnimator>();
		anim.AnimationCompleted = OnAnimationHitComplete;
	}
	
	
	public void OnAnimationHitComplete(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		Destroy(gameObject);
	}
	void Update () {
	}
}

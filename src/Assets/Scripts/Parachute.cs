using UnityEngine;

public class Parachute : MonoBehaviour {
	public tk2dSpriteAnimator anim;
	
	// Use this for initialization
	void Start () {
	}
	
	public void Open()
	{
		anim.Play("open");
		// Clears the callback set by Close, so finishing the open animation doesn't hide the
		// parachute.
		anim.AnimationCompleted = null;
	}
	
	public void Close()
	{
		anim.Play("close");
		// Hides the object once the close animation finishes.
		anim.AnimationCompleted = OnCompleteAnim;
	}
	
	void OnCompleteAnim(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

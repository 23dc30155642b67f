/*
 * Switches between the "up" and "down" animations once per second, and opens a fixed web page when
 * the object is clicked.
 */
using UnityEngine;

public class ChickenBoy : MonoBehaviour {
	private float timeElapsed;
	private float timeToChangeState = 1f;
	
	public tk2dSpriteAnimator anim;
	
	private string stateType = "down";
	// Use this for initialization
	void Start () {
		anim = GetComponent<tk2dSpriteAnimator>();
	}
	
	void OnMouseDown()
	{
		// OnMouseDown fires only if this object has a collider.
		Application.OpenURL("https://www.facebook.com/examplegame");
	}
	// Update is called once per frame
	void Update () {
		timeElapsed += Time.deltaTime;
		
		if (timeElapsed>timeToChangeState){
			timeElapsed = 0;
			if (stateType.Equals("up")){
				stateType="down";
				anim.Play("down");
			}
			else{
				stateType = "up";
				anim.Play("up");
			}
		}
	}
}

/*
 * Places a label 2 units right of and 3 units below the followed transform. It fades the label in
 * over 0.2 s, shakes it for 1.2 s, then FadeOut fades it back to 0 over 0.4 s while it stays
 * active.
 */
using UnityEngine;

public class FartyDestroyMessage : MonoBehaviour {

	public Transform followXTranform;
	
	public float yPos;


	// Use this for initialization
	void Start () {
	}
	
	public void Show() {

		// Stops earlier tweens that share the object's name, so a repeated Show restarts cleanly.
		iTween.StopByName(gameObject, gameObject.name);
			yPos = followXTranform.position.y - 3;
		transform.position = new Vector2(followXTranform.position.x + 2.0f, yPos);
		// A zero-time fade resets alpha to 0, so each Show starts invisible even if an earlier
		// message was mid-fade.
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0f, "name", gameObject.name));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.2f, "name", gameObject.name));
		iTween.ShakeScale(gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "amount", new Vector3(0.3f, 0.3f, 0.3f),"time", 1.2f, "oncomplete", "FadeOut", "name", gameObject.name));		
	}


	void FadeOut() {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0f, "time", 0.4f, "name", gameObject.name));
	}

	// Update is called once per frame
	void Update () {
	}
}

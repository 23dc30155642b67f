/*
 * Pops a combo label 7 units right of and 1 unit above the followed transform. It rises 4 units
 * while fading in and shaking for 1.2 seconds, and FadeOut deactivates it when the shake ends.
 */
using UnityEngine;

public class ComboMessage : MonoBehaviour {

	public Transform followXTranform;

	public float yPos;

	private bool isActive = false;

	// Use this for initialization
	void Start () {
	}
	
	public void Show() {

		if (isActive) {
			// All three tweens carry the object's name, so this cancels an unfinished earlier Show
			// before restarting.
			iTween.StopByName(gameObject, gameObject.name);
		}
		yPos = followXTranform.position.y + 1;
		transform.position = new Vector2(followXTranform.position.x + 7.0f, yPos);
		iTween.MoveBy(gameObject, iTween.Hash("y", 4.0f, "time", 1.2f, "name", gameObject.name));
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 1f, "time", 0.2f, "name", gameObject.name));
		iTween.ShakeScale(gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "amount", new Vector3(0.3f, 0.3f, 0.3f),"time", 1.2f, "oncomplete", "FadeOut", "name", gameObject.name));		
		isActive = true;
	}


	void FadeOut() {
		isActive = false;
		gameObject.SetActive (false);
	}
}

/*
 * Slides the message to y 0.7 while its scale shakes for 1.6 seconds. When the shake ends, it
 * slides up to y 1.2 in 0.2 seconds and destroys itself.
 */
using UnityEngine;

public class BonusAreaMessage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveTo(gameObject, iTween.Hash("y", 0.7f, "easeType", "easeOutQuad", "time", 0.4f));
		iTween.ShakeScale(gameObject, iTween.Hash("x", 0.1f, "y", 0.1f, "amount", new Vector3(-0.05f, -0.05f, 0.1f),"time", 1.6f, "oncomplete", "OnFadeOutMessage", "name", gameObject.name));
		
	}
	
	void OnFadeOutMessage() {
		iTween.MoveTo(gameObject, iTween.Hash("y", 1.2f, "easeType", "easeOutQuad", "time", 0.2f, "oncomplete", "OnOutMessage"));
	}
	
	void OnOutMessage() {
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	void Update () {	
	}
}

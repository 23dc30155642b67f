/*
 * ShowMessage activates the child message, fades it in and shakes its scale. Update hides it again
 * after timeToHide seconds. Calling ShowMessage again resets the timer and restarts the effect.
 */
using UnityEngine;

public class ChiliMessage : MonoBehaviour {

	public Transform chilliMessage;
	
	
	float animationTimeElapsed;
	
	bool onAnimation = false;

	float timeToHide = 2;
	
	// Use this for initialization
	void Start () {

		// Hidden until ShowMessage is called.
		chilliMessage.gameObject.SetActive(false);
	}
	
	public void ShowMessage () {
		animationTimeElapsed = 0;
		
		onAnimation = true;

		chilliMessage.gameObject.SetActive(true);

		iTween.FadeTo(chilliMessage.gameObject, iTween.Hash("alpha", 1f, "time", 0.2f, "name", gameObject.name));

		iTween.ShakeScale(chilliMessage.gameObject, iTween.Hash("x", 0.3f, "y", 0.3f, "amount", new Vector3(0.3f, 0.3f, 0.3f),"time", 3f, "oncomplete", "OnFadeOutMessage", "name", gameObject.name));		
	}
	
	void OnFadeOutMessage() {
	}
	

	// Update is called once per frame
	void Update () {
	

		if(onAnimation) {
			animationTimeElapsed += Time.deltaTime;
			
			// With timeToHide at 2, the message is deactivated on the first frame past 2 s, before
			// the 3 s shake would end.
			if(animationTimeElapsed > timeToHide) {
				onAnimation = false;
				
				chilliMessage.gameObject.SetActive(false);
			}
		}

	}
}

/*
 * Plays four intro images in turn, each fading in and then out, and loads scene l0 after the last.
 * A click advances only once the current image has finished fading in, because the fade-in
 * callback sets readyToSkip and ShowNext clears it.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntroScreen : MonoBehaviour {

	public int currentImage;
	bool readyToSkip;

	public List<GUITexture> introImages = new List<GUITexture>();

	void Start () {
		// Needs at least four images; all four start transparent, using the first image's color
		// with alpha 0.
		Color introImageColor = introImages[0].color;
		introImageColor.a = 0;
		introImages[0].color = introImageColor;
		introImages[1].color = introImageColor;
		introImages[2].color = introImageColor;
		introImages[3].color = introImageColor;
		readyToSkip = false;
		iTween.FadeTo( introImages[0].gameObject, iTween.Hash("alpha", 1,"easeType", "linear", "time", 1.4f, "oncomplete", "OnFadeInComplete" , "oncompletetarget", gameObject) );
	}

	public void ShowNext() {
		readyToSkip = false;
		iTween.FadeTo( introImages[currentImage].gameObject, iTween.Hash("alpha", 0,"easeType", "linear", "time", 1.4f, "oncomplete", "OnFadeOutComplete" , "oncompletetarget", gameObject) );
		// The index advances before the fade-out ends, so OnFadeOutComplete sees the next image;
		// after the fourth it is 4 and the scene loads.
		currentImage += 1;
	}

	void OnFadeOutComplete () {
		if ( currentImage == 4 ) {
			Application.LoadLevel("l0");
		} else {
			iTween.FadeTo( introImages[currentImage].gameObject, iTween.Hash("alpha", 1,"easeType", "linear", "time", 1.4f, "oncomplete", "OnFadeInComplete" , "oncompletetarget", gameObject) );
		}
	}

	void OnFadeInComplete () {
		readyToSkip = true;
	}

	public void StartLoadLevel() {

	}

	void Update () {
		if ( Input.GetMouseButtonDown(0) && readyToSkip) {
			ShowNext();
		}
	}
}

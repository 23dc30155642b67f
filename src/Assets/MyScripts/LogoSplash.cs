/*
 * Fades a logo in over one second and then loads sceneToLoad. With dontRemove set, the object
 * survives the load and the scene loads right after the fade-in; otherwise Update waits two more
 * seconds, fades the logo out, and loads when that fade completes.
 */
using UnityEngine;


public class LogoSplash : MonoBehaviour {

	public GUITexture logoTexture;
	public string sceneToLoad = string.Empty;
	bool fadeInComplete = false;
	bool fadeOutStarted = false;
	float timeElapsed = 0;
	float timeToFadeOut = 2f;
	public bool dontRemove;

	void Start () {
		if ( dontRemove ) DontDestroyOnLoad(transform.gameObject);
		Color tempColor = logoTexture.color;
		tempColor.a = 0;
		logoTexture.color = tempColor;
		iTween.FadeTo( logoTexture.gameObject, iTween.Hash("alpha", 1, "easeType", "linear", "time", 1f, "oncomplete", "OnCompleteFadeIn", "oncompletetarget", gameObject) );
	}

	void OnCompleteFadeIn() {
		fadeInComplete = true;

		if ( dontRemove )
			Application.LoadLevel(sceneToLoad);
	}

	void OnCompleteFadeOut() {
		Application.LoadLevel(sceneToLoad);
	}

	void Update () {
		// fadeOutStarted keeps the fade-out from being started again on later frames.
		if (fadeInComplete && !fadeOutStarted && !dontRemove) {
			timeElapsed += Time.deltaTime;
			if ( timeElapsed > timeToFadeOut ) {
				fadeOutStarted = true;
				iTween.FadeTo( logoTexture.gameObject, iTween.Hash("alpha", 0, "easeType", "linear", "time", 1f, "oncomplete", "OnCompleteFadeOut", "oncompletetarget", gameObject) );
			}
		}
	}
}

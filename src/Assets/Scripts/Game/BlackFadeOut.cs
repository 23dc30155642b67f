	/*
	 * Starts a full-screen black GUITexture as transparent and fades it to opaque over one second.
	 * iTween then calls OnCompleteFadeOut on targetGameObject.
	 */
	using UnityEngine;

public class BlackFadeOut : MonoBehaviour {
	
	public GUITexture blackTexture;
	public GameObject targetGameObject;
	
	// Use this for initialization
	void Start () {
		
		transform.position = new Vector3(0,0,6f);
		var startColor = blackTexture.color;
		startColor.a = 0f;
		blackTexture.color = startColor;
		blackTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		// The callback goes to targetGameObject, so this object's own OnComplete is not called by
		// this tween.
		iTween.FadeTo(blackTexture.gameObject,iTween.Hash("alpha",1, "easeType", "linear", "time",1f, "oncomplete","OnCompleteFadeOut", "oncompletetarget", targetGameObject));
	
	}
	
	void OnComplete()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

	/*
	 * Covers the screen with an opaque black GUITexture and fades its alpha to zero over 1.4
	 * seconds with iTween. The tween's completion callback destroys this object.
	 */
	using UnityEngine;

public class BlackFadeIn : MonoBehaviour {
	
	public GUITexture blackTexture;
	
	// Use this for initialization
	void Start () {
		
		transform.position = new Vector3(0,0,6f);
		var startColor = blackTexture.color;
		startColor.a = 1f;
		blackTexture.color = startColor;
		// Sized from the screen at Start, so later resolution changes are not followed.
		blackTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		iTween.FadeTo(blackTexture.gameObject,iTween.Hash("alpha",0, "easeType", "linear", "time", 1.4f, "oncomplete","OnComplete", "oncompletetarget", gameObject));
	
	}
	
	void OnComplete()
	{
		Destroy(gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}

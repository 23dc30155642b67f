/*
 * Opens a fixed sharing page in the browser when the button is pressed.
 */
using UnityEngine;


public class ShareFacebook : ButtonBase {

	// Use this for initialization
	void Start () {

	}

	public override void OnMouseDownAction() {
		Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=http://gamehome.example");
	}
}

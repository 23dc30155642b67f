/*
 * Opens a share page whose message text includes FinalScreen.score, the score of the last finished
 * run.
 */
using UnityEngine;


public class ShareTwitter : ButtonBase {

	// Use this for initialization
	void Start () {

	}

	public override void OnMouseDownAction() {
		string text =  "I Just scored " + FinalScreen.score.ToString() + " on #fartyrush ! Get it now for free!";
		// Escaping keeps the spaces, '#' and '!' in the text from breaking the query string.
		string escapedURL = WWW.EscapeURL ( text );
		Application.OpenURL("http://twitter.com/share?url=http://bit.ly/1yzKuJk&text="+escapedURL);
	}
}

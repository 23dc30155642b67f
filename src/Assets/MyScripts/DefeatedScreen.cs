/*
 * Animates the defeat panel in as soon as it is created: it spreads a full-screen tint behind the
 * panel and fades it to 0.2 alpha, bobs the first texture up and down, and slides the panel up by
 * 0.5 from ScreenBase's initPosition. Each texture's pixel inset is then multiplied by
 * scaleFactor.
 */
using UnityEngine;
//============================
// Screen vertical offset 0.5
//============================

public class DefeatedScreen : ScreenBase {

	public Vector3 finalPos;
	public GUITexture bgTransparent;

	void Awake() {
		transform.position = initPosition;
		CreateTransparentBg();
		iTween.FadeTo( bgTransparent.gameObject, 0.2f, 0.9f );
		iTween.MoveBy( guiTexturesList[0].gameObject, iTween.Hash( "y", .1f, "easeType", "easeOutQuad", "time", .4f, "loopType", "pingPong" ) );

		iTween.MoveBy( this.gameObject, iTween.Hash("y", 0.5f, "easeType", "easeOutExpo", "time", 0.9f ));
		
		for ( int i = 0; i < guiTexturesList.Count ; i++ ) {
			var tempGUI = guiTexturesList[i];
			tempGUI.pixelInset = new Rect( tempGUI.pixelInset.x  * scaleFactor, tempGUI.pixelInset.y  * scaleFactor, tempGUI.pixelInset.width  * scaleFactor, tempGUI.pixelInset.height  * scaleFactor );
		}		
	}

	void CreateTransparentBg() {
		// Detaching keeps the tint at the screen centre instead of moving with the panel.
		bgTransparent.transform.parent = null;
		bgTransparent.transform.position = new Vector3( .5f, .5f, -.1f);
		// The rect is centred on the transform and 4 pixels larger than the screen, e.g. 800x600
		// gives an 804x604 rect starting at (-400,-300).
		bgTransparent.pixelInset = new Rect( -(Screen.width / 2), -(Screen.height / 2), Screen.width + 4, Screen.height + 4 );
		Color tempColor = bgTransparent.color;
		tempColor.a = 0;
		bgTransparent.color = tempColor;
	}
}

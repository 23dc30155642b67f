/*
 * Presents the level-complete panel. Awake unlocks the next level when the current one was the
 * newest unlocked, fades in a full-screen tint, pulses the fifth texture's alpha, slides the panel
 * up by 0.9 and scales every texture's inset by scaleFactor. ShowStar lights a star and plays its
 * sound.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelCompleteScreen : ScreenBase {
	
	public Texture starTexture0;
	public Texture starTexture1;
	public int totalPoints = 6000;
	public Vector3 finalPos;
	public GUITexture bgTransparent;
	public int pointCounter;
	public bool counterIsActive = false;
	public List<GUITexture> starsList = new List<GUITexture>();
	public List<AudioClip> starsSounds = new List<AudioClip>();

	void Awake() {
		// E.g. currentLevel 3 with levelsComplete 3 raises it to 4; replaying an earlier level
		// leaves it unchanged.
		if ( GameData.currentLevel == GameData.levelsComplete ) {
			GameData.levelsComplete = GameData.currentLevel  + 1;
		}

		transform.position = initPosition;
		CreateTransparentBg();
		iTween.FadeTo( bgTransparent.gameObject, 0.2f, 0.9f );
		// Requires at least five entries in guiTexturesList.
		iTween.FadeTo( guiTexturesList[4].gameObject, iTween.Hash("alpha", 0.35f, "easeType", "linear", "time", 0.3f, "loopType", "pingPong" ) );
		iTween.MoveBy( this.gameObject, iTween.Hash("y", 0.9f, "easeType", "easeOutExpo", "time", 0.9f ));
		for ( int i = 0; i < guiTexturesList.Count ; i++ ) {
			var tempGUI = guiTexturesList[i];
			tempGUI.pixelInset = new Rect( tempGUI.pixelInset.x  * scaleFactor, tempGUI.pixelInset.y  * scaleFactor, tempGUI.pixelInset.width  * scaleFactor, tempGUI.pixelInset.height  * scaleFactor );
		}
	}

	void Start () {
	}

	/// <summary>
	/// id indexes both starsList and starsSounds, so both need an entry at that index.
	/// </summary>
	public void ShowStar(int id) {
		Debug.Log(id);
		starsList[id].texture = starTexture1;
		GetComponent<AudioSource>().clip = starsSounds[id];
		GetComponent<AudioSource>().Play();
	}

	void CreateTransparentBg() {
		bgTransparent.transform.parent = null;
		bgTransparent.transform.position = new Vector3( .5f, .5f, -.1f);
		bgTransparent.pixelInset = new Rect( -(Screen.width / 2), -(Screen.height / 2), Screen.width + 4, Screen.height + 4 );
		Color tempColor = bgTransparent.color;
		tempColor.a = 0;
		bgTransparent.color = tempColor;
	}
}

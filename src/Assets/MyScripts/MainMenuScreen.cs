/*
 * Runs the main menu's entrance and exit. Awake sets up the buttons according to CheckURL.onUrl,
 * detaches the sponsor and store groups, and fades a full-screen cover from opaque to clear.
 * PlayExitTransition locks the buttons, removes those groups and slides the buttons away; when the
 * first button's tween ends, the runner starts, or on the very first play the instructions open
 * with HowToPlay.setRunnerState raised so that closing them starts the game.
 */
using UnityEngine;
using System.Collections.Generic;

public class MainMenuScreen : MonoBehaviour {

	public Transform sponsorLinks;
	public Vector3 finalPos;
	public GUITexture bgTransparent;
	GameLogic gameLogic;
	public Transform initObjectivesPrefab;
	InitObjectives initObjectives;

	public Transform storeButtonsTransform;

	public ButtonBase removeAdsButton;
	public ButtonBase moreGameButton;

	public List<ButtonBase> buttons = new List<ButtonBase>();
	float centerPosY = 0.5f;

	void Awake() {

		if ( CheckURL.onUrl ) {
			Destroy( moreGameButton.gameObject );
			centerPosY = 0.5f;
		} else {
			buttons.Add( moreGameButton );
			// The extra button raises the bobbing centre from 0.5 to 0.6.
			centerPosY = 0.6f;
		}


		sponsorLinks.parent = null;
		storeButtonsTransform.parent = null;
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		transform.position = new Vector2(0.82f, 0.6f);

		CreateTransparentBg();
		iTween.FadeTo( bgTransparent.gameObject, iTween.Hash("alpha", 0f ,"easeType", "linear", "time", 1f, "oncomplete", "OnInitTransitionComplete", "oncompletetarget", gameObject) );
	}

	void OnInitTransitionComplete() {
		Destroy( bgTransparent.gameObject );
	}

	public void PlayExitTransition() {
		lockAllButtons();
		Destroy( sponsorLinks.gameObject );
		Destroy( storeButtonsTransform.gameObject );

		for( int i = 0; i < buttons.Count; i++ ) {
			// Only the first button's tween reports completion, so OnPlayExitTransitionComplete
			// runs once; every tween uses the same 0.4 s.
			if ( i == 0 ) {
				iTween.MoveBy( buttons[i].gameObject, iTween.Hash("x", 0.6f, "easeType", "easeInExpo", "time", 0.4f, "oncomplete", "OnPlayExitTransitionComplete", "oncompletetarget", gameObject) );
			} else {
				iTween.MoveBy( buttons[i].gameObject, iTween.Hash("y", -0.7f, "easeType", "easeInExpo", "time", 0.4f ));
			}
		}
	}

	void OnPlayExitTransitionComplete() {

		// A missing key yields an empty string, which counts as the first play.
		if ( PlayerPrefs.GetString("firstHowToPlay_").Equals("true") ) {
			gameLogic.SetRunnerState();
		} else {
			HowToPlay.setRunnerState = true;
			PlayerPrefs.SetString("firstHowToPlay_", "true");
			PlayerPrefs.Save();
			gameLogic.ShowHowToPlay();
		}

		Destroy(this.gameObject);
	}

	public void lockAllButtons() {
		for ( int i = 0; i < buttons.Count; i++ ) {
			buttons[i].lockButton();
		}
	}

	public void unlockAllButtons() {
		for ( int i = 0; i < buttons.Count; i++ ) {
			buttons[i].unlockButton();
		}
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
		Vector2 tempPos;
		tempPos.x = 0.66f;
		// The position is overwritten every frame, so the menu bobs by up to 0.02 around
		// centerPosY at x 0.66, overriding the position set in Awake.
		tempPos.y = centerPosY + ( Mathf.Sin(Time.time * 2 ) * 0.02f );
		gameObject.transform.position = tempPos;
	}

	void CreateTransparentBg() {
		bgTransparent.transform.parent = null;
		bgTransparent.transform.position = new Vector3( .5f, .5f, 2.68f);
		bgTransparent.pixelInset = new Rect( -(Screen.width / 2), -(Screen.height / 2), Screen.width + 4, Screen.height + 4 );

		Color tempColor = bgTransparent.color;
		tempColor.a = 1;
		bgTransparent.color = tempColor;
	}
}

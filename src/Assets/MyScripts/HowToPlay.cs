/*
 * Shows the instructions panel over a dimmed screen and removes it again. Start links itself to
 * the close button, slides the panel down from y 1.5 to 0.5 and fades in the tint; Close reverses
 * both. When that fade ends, the panel and tint are destroyed, the main menu's buttons are
 * unlocked if a menu is set, and the runner state starts if setRunnerState was raised.
 */
using UnityEngine;
using System.Collections.Generic;

public class HowToPlay : MonoBehaviour {

	public Vector3 finalPos;
	public GUITexture bgTransparent;
	GameLogic gameLogic;
	public MainMenuScreen mainMenu;
	public CloseInstructionButton closeButton;
	/// <summary>
	/// Static so the main menu can ask, before this panel exists, that closing it starts the game;
	/// it is cleared after use.
	/// </summary>
	public static bool setRunnerState = false;

	public GameObject howToPlayPc;
	public GameObject howToPlayMobile;

	public List<ButtonBase> buttons = new List<ButtonBase>();

	void Start () {
		closeButton.howToPlayScree = this;
		transform.position = new Vector3(0.5f, 1.5f, 10f);
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();

		howToPlayPc.SetActive(true);
		
		CreateTransparentBg();
		iTween.FadeTo( bgTransparent.gameObject, iTween.Hash("alpha", 0.2f ,"easeType", "linear", "time", 0.4f, "oncomplete", "OnInitTransitionComplete", "oncompletetarget", gameObject) );
		iTween.MoveTo( this.gameObject, iTween.Hash("y", 0.5f, "easeType", "easeOutQuad", "time", 0.4f ));
	}

	public void Close() {
		iTween.MoveTo( this.gameObject, iTween.Hash("y", 1.5f, "easeType", "easeOutQuad", "time", 0.4f ));
		iTween.FadeTo( bgTransparent.gameObject, iTween.Hash("alpha", 0f,"easeType", "linear", "time", 0.4f, "oncomplete", "OnExitTransitionComplete", "oncompletetarget", gameObject) );
	}

	void OnExitTransitionComplete() {

		if ( mainMenu ) {
			mainMenu.unlockAllButtons();
		}

		// Both objects are destroyed because the tint was detached from the panel in
		// CreateTransparentBg.
		Destroy(bgTransparent.gameObject);
		Destroy(this.gameObject);
		if ( setRunnerState ) {
			gameLogic.SetRunnerState();
			setRunnerState = false;
		}
		
	}

	void CreateTransparentBg() {
		bgTransparent.transform.parent = null;
		bgTransparent.transform.position = new Vector3( .5f, .5f, 2.3f);
		bgTransparent.pixelInset = new Rect( -(Screen.width / 2), -(Screen.height / 2), Screen.width + 4, Screen.height + 4 );

		Color tempColor = bgTransparent.color;
		tempColor.a = 0;
		bgTransparent.color = tempColor;
	}
}

using UnityEngine;

public class PlayButton : ButtonBase {

	public GameLogic gameLogic;
	bool used;
	public MainMenuScreen mainMenuScreen;

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	/// <summary>
	/// Only starts the menu's exit animation; play begins when MainMenuScreen finishes that
	/// transition.
	/// </summary>
	public override void OnMouseDownAction() {
		mainMenuScreen.PlayExitTransition();
	}

	// Update is called once per frame
	void Update () {
	}

}

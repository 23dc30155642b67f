/*
 * Offers registration only to players not yet logged in: Start hides the button when a login
 * exists, otherwise registers OnLoggedIn, which posts FinalScreen.score and hides the button once
 * login completes.
 */
using UnityEngine;


public class RegisterY8Button : ButtonBase {

	public GameLogic gameLogic;
	bool used;

	// Use this for initialization
	void Start () {
		if ( Idnet.User.LoggedIn() ) {
			this.gameObject.SetActive( false );
			return;
		}

		IDNetFartyRush.instance.OnLoggedInCallbackFunction = OnLoggedIn;
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	private void OnLoggedIn() {
		IDNetFartyRush.instance.PostScore( FinalScreen.score );
		this.gameObject.SetActive( false );
	}

	public override void OnMouseDownAction() {
		IDNetFartyRush.instance.Register();
	}

	// Update is called once per frame
	void Update () {
	}
}

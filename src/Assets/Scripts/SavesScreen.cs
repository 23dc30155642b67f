/*
 * A modal panel that slides in like the leaderboard panel and lets the player pick local or Idnet
 * saving. Start wires the buttons, runs the entry tweens and shows the logged-in or logged-out
 * container. Choosing local, tapping Idnet while logged in, or finishing a login all run the same
 * steps: the main menu's exit transition, setting saveSelected, then Close. Logout switches
 * straight back to the logged-out container.
 */
using UnityEngine;

public class SavesScreen : MonoBehaviour {

	private static SavesScreen _instance;
	public Vector3 finalPos;
	
	public GUITexture bgTransparent;

	private GameLogic gameLogic;

	public ButtonBase closeButton;
	public ButtonBase startIdNetButton;
	public ButtonBase startLocalButton;
	public ButtonBase logoutButton;

	public GUIText userText;
	public GUIText scoreText;

	public Transform idnetLogoLogged;
	public Transform idnetLogoNotLogged;

	public Transform _notLoggedContainer;
	public Transform _loggedContainer;
	



	public System.Collections.Generic.List<ButtonBase> buttons = new System.Collections.Generic.List<ButtonBase>();
	
	// Use this for initialization
	void Start () {

		closeButton.OnTapCallbackFunction += OnCloseButtonPressed;
		startIdNetButton.OnTapCallbackFunction += OnStartIdnetButtonPressed;
		startLocalButton.OnTapCallbackFunction += OnStartLocalButtonPressed;
		
		transform.position = new Vector3(0.5f, 1.4f, 10f);

		CreateTransparentBg();

		iTween.FadeTo( bgTransparent.gameObject, iTween.Hash( "alpha", 0.2f, "easeType", "linear", "time", 0.4f, "oncomplete", "OnInitTransitionComplete", "oncompletetarget", gameObject ) );
		
		iTween.MoveTo(gameObject, iTween.Hash("y", 0.5f, "easeType", "easeOutQuad", "time", 0.4f));

		// The login state at open decides which container, and therefore which buttons, are shown.
		if(!Idnet.User.LoggedIn()) {
			SetNotLoggedState();
		}else {
			SetLoggedState();
		}

	}

	void OnStartIdnetButtonPressed() {
		if(!Idnet.User.LoggedIn()) {
			IDNetFartyRush.instance.Login();
			// Assigned with =, replacing any earlier handler, so that finishing login takes the
			// same exit path as a logged-in tap.
			IDNetFartyRush.instance.OnLoggedInCallbackFunction = OnLoggedIn;
		}else {
			FindObjectOfType<MainMenuScreen>().PlayExitTransition();
			IDNetFartyRush.instance.saveSelected = true;
			Close();
		}
	}

	void OnLoggedIn() {
		FindObjectOfType<MainMenuScreen>().PlayExitTransition();
		IDNetFartyRush.instance.saveSelected = true;
		Close();
	}

	void OnStartLocalButtonPressed() {
		FindObjectOfType<MainMenuScreen>().PlayExitTransition();
		IDNetFartyRush.instance.saveSelected = true;
		Close();
	}

	void SetNotLoggedState() {
		_notLoggedContainer.gameObject.SetActive(true);
		_loggedContainer.gameObject.SetActive(false);
	}

	void SetLoggedState() {
		_notLoggedContainer.gameObject.SetActive(false);
		_loggedContainer.gameObject.SetActive(true);
		logoutButton.OnTapCallbackFunction += OnTapLogoutButton;
		// Shows the nickname uppercased in parentheses and hides the score text.
		userText.text = "(" + Idnet.User.Current.Nickname.ToUpper() + ")";
		scoreText.gameObject.SetActive(false);
	}

	void OnTapLogoutButton() {
		// Subscribed with +=, so each tap adds another handler.
		IDNetFartyRush.instance.OnLoggedOutCallbackFunction += OnLoggedOut;
		IDNetFartyRush.instance.Logout();
		// Switches state right away rather than waiting. OnLoggedOut sets the same state again
		// when the callback fires.
		SetNotLoggedState();
	}

	void OnLoggedOut() {
		Debug.Log("LOGGED OUT!!!");
		SetNotLoggedState();
	}

	void OnCloseButtonPressed() {
		Close();
	}
	
	public void Close() {
		
		
		iTween.MoveTo(gameObject, iTween.Hash("y", 1.5f, "easeType", "easeOutQuad", "time", 0.4f));
		
		iTween.FadeTo( bgTransparent.gameObject, iTween.Hash("alpha", 0f, "easeType", "linear", "time", 0.4f, "oncomplete", "OnExitTransitionComplete", "oncompletetarget", gameObject) );
		
		
	}
	
	void OnExitTransitionComplete() {
		
		// The backdrop was detached from the panel in CreateTransparentBg, so it must be destroyed
		// separately.
		Destroy(bgTransparent.gameObject);
		Destroy(gameObject);
		
	}
	
	void CreateTransparentBg() {
		
		// Detached so the backdrop stays still as the panel slides. Its inset covers the whole
		// screen plus 4 pixels, and alpha starts at 0 for the fade-in.
		bgTransparent.transform.parent = null;
		
		bgTransparent.transform.position = new Vector3(0.5f, 0.5f, 2.3f);
		
		bgTransparent.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width + 4, Screen.height + 4);
		
		Color color = bgTransparent.color;
		color.a = 0;
		bgTransparent.color = color;
	}
	
	// Update is called once per frame
	void Update () {
		

	}
}

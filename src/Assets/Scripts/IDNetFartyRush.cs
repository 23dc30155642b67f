/*
 * Keeps a single instance alive across scene loads, opens the save options once for each new main
 * menu object until saveSelected is set, and passes login, register, logout and score posting to
 * id.net. Login and register open the matching IdnetGui state and report back through
 * OnLoggedInCallbackFunction only if the user is logged in when that window closes; logout reports
 * through OnLoggedOutCallbackFunction.
 */
using System;
using UnityEngine;

public class IDNetFartyRush : MonoBehaviour {

	public delegate void OnLoggedIn();
	public delegate void OnLoggedOut();

	public static IDNetFartyRush instance;
	public static int bestScore;

	public OnLoggedIn OnLoggedInCallbackFunction;
	public OnLoggedOut OnLoggedOutCallbackFunction;
	public bool saveSelected;
	MainMenuScreen savesShownFor;

	void Awake() {
		// A later copy, e.g. from loading a scene again, disables and destroys itself.
		if ( instance != null && instance != this ) {
			enabled = false;
			Destroy( gameObject );
			return;
		}
		instance = this;
		DontDestroyOnLoad( gameObject );
	}

	// the save options open over the main menu until a save is chosen in this run
	void Update () {
		MainMenuScreen mainMenu = FindObjectOfType<MainMenuScreen>();
		if ( !saveSelected && mainMenu && mainMenu != savesShownFor ) {
			savesShownFor = mainMenu;
			GameObject.Find("GameLogic").GetComponent<GameLogic>().ShowSaveOptions();
		}
	}

	public void Login() {
		OpenIdnet<IdnetGui.LoginState>();
	}

	public void Register() {
		OpenIdnet<IdnetGui.RegisterState>();
	}

	void OpenIdnet<T>() where T : IdnetGui.GuiState {
		Idnet.I.ClosedLoginRegister = OnIdnetClosed;
		FindObjectOfType<IdnetGui>().Cfsm.SetState<T>();
	}

	void OnIdnetClosed( Exception exception ) {
		if ( Idnet.User.LoggedIn() && OnLoggedInCallbackFunction != null ) {
			OnLoggedInCallbackFunction();
		}
	}

	public void Logout() {
		Idnet.I.Logout( OnIdnetLoggedOut );
	}

	void OnIdnetLoggedOut() {
		if ( OnLoggedOutCallbackFunction != null ) {
			OnLoggedOutCallbackFunction();
		}
	}

	public void PostScore( int score ) {
		Idnet.I.PostHighscore( score );
	}
}

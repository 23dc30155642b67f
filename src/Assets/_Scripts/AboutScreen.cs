/*
 * Slides an about panel down from above the screen while fading in a full-screen tinted backdrop,
 * and Close reverses both tweens. When the closing fade completes, its callback re-enables the
 * main menu buttons and destroys both the backdrop and the panel.
 */
using UnityEngine;

public class AboutScreen : MonoBehaviour {

    public Vector3 finalPos;
    public GUITexture bgTransparent;
    public MainMenuScreen mainMenu;
    public CloseAboutButton closeButton;
    public System.Collections.Generic.List<ButtonBase> buttons = new System.Collections.Generic.List<ButtonBase>();
    private GameLogic gameLogic;

    // Use this for initialization
    void Start() {
        // Gives the close button a back-reference so that pressing it calls Close on this
        // instance.
        closeButton.aboutScreen = this;
        // A y of 1.4 starts the panel above the visible area, and the MoveTo below brings it down
        // to 0.5.
        transform.position = new Vector3(0.5f, 1.4f, 10);

        CreateTransparentBg();

        iTween.FadeTo(bgTransparent.gameObject, iTween.Hash("alpha", 0.2f, "easeType", "linear", "time", 0.4f, "oncomplete", "OnInitTransitionComplete", "oncompletetarget", gameObject));

        iTween.MoveTo(gameObject, iTween.Hash("y", 0.5f, "easeType", "easeOutQuad", "time", 0.4f));
    }

    public void Close() {

        iTween.MoveTo(gameObject, iTween.Hash("y", 1.5f, "easeType", "easeOutQuad", "time", 0.4f));
        iTween.FadeTo(bgTransparent.gameObject, iTween.Hash("alpha", 0f, "easeType", "linear", "time", 0.4f, "oncomplete", "OnExitTransitionComplete", "oncompletetarget", gameObject));
    }

    
    void OnExitTransitionComplete() {
        mainMenu.unlockAllButtons();
        Destroy(bgTransparent.gameObject);
        Destroy(gameObject);
    }

    private void CreateTransparentBg() {


        // Unparenting keeps the backdrop fixed at the screen centre while the panel itself moves.
        bgTransparent.transform.parent = null;
        
        bgTransparent.transform.position = new Vector3(0.5f, 0.5f, 2.3f);
        // With integer division a 1024-wide screen gives x from -512 to 516, so the inset covers
        // the screen with 4 spare pixels.
        bgTransparent.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width + 4, Screen.height + 4);
        Color bgColor = bgTransparent.color;
        // The backdrop starts fully transparent so the fade to 0.2 begins from invisible.
        bgColor.a = 0;
        bgTransparent.color = bgColor;
    }

}

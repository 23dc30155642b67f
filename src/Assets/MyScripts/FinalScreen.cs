/*
 * Builds the end-of-run results panel. Start adds GameLogic's meters, levelScore and flyMeters
 * into the run total, publishes it through the static score that the share and register buttons
 * read, compares it with the best kept in PlayerPrefs, saves and posts a new best, and picks one
 * of five result messages. It then slides the panel down from above and fades in a full-screen
 * tint, while Update adds a slight vertical bob.
 */
using UnityEngine;
using System.Collections.Generic;

public class FinalScreen : MonoBehaviour {

	public Vector3 finalPos;
	public GUITexture bgTransparent;
	public GUITexture newBestTexture;
	GameLogic gameLogic;
	public GUIText scoreText;
	public GUIText bestScoreText;
	bool isBest;
	int bestMeters;
	public ResultMessage resultMessage;
	public static int score = 0;
	public Transform sponsorLogos;
	public Transform storesLogos;

	public List<ButtonBase> buttons = new List<ButtonBase>();

	void Awake() {
		if ( sponsorLogos ) {
			// The logo groups are detached so the panel's tweens do not move them.
			sponsorLogos.parent = null;
		}
		
		storesLogos.parent = null;
	}

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		gameLogic.HideGUIStaminaBar();
		gameLogic.RemoveGuiScore();

		scoreText.text =  "SCORE: ";
		// GetInt returns 0 when no best exists yet, so any positive first score becomes the best.
		bestMeters = PlayerPrefs.GetInt("bestMeters");

		bestScoreText.text = bestMeters.ToString();


		int score = gameLogic.meters + gameLogic.levelScore  + gameLogic.flyMeters;
		FinalScreen.score = score;
		// Only a strictly higher score counts; equalling the best leaves the badge hidden.
		if ( score > bestMeters ) {

			newBestTexture.gameObject.SetActive(true);
			iTween.ScaleAdd( newBestTexture.gameObject, iTween.Hash("x", 0.03f , "y", 0.03f, "easeType", "easeInQuad", "time", 0.2f, "looptype", "pingPong", "oncomplete", "OnComplete" ) );
			isBest = true;

			bestMeters = score;
			IDNetFartyRush.bestScore = score;
			bestScoreText.text = bestMeters.ToString();
			PlayerPrefs.SetInt("bestMeters", bestMeters);
			
			PlayerPrefs.Save();

			// The new best is posted here only for a logged-in player; otherwise the register
			// button posts the score after login.
			if ( Idnet.User.LoggedIn() ) {
				IDNetFartyRush.instance.PostScore( bestMeters );
			}
			
		} else {
			newBestTexture.gameObject.SetActive(false);
		}

		SubmitScore(score);

		// Thresholds map the score to a message index, e.g. 2500 is below 3000 but at least 2000,
		// giving message 2.
		if ( score >= 4300 ) {
			resultMessage.SetResultMessage(4);
		} else if ( score >= 3000 ) {
			resultMessage.SetResultMessage(3);
		} else if ( score >= 2000 ) {
			resultMessage.SetResultMessage(2);
		} else if ( score >= 1000 ) {
			resultMessage.SetResultMessage(1);
		} else {
			resultMessage.SetResultMessage(0);
		}

		scoreText.text = score.ToString();

		// Starting at y 1.5 places the panel above the visible area; the tween below brings it
		// down to 0.55.
		transform.position = new Vector3(0.5f, 1.5f, 0);
		CreateTransparentBg();
		iTween.FadeTo( bgTransparent.gameObject, iTween.Hash("alpha", 0.2f ,"easeType", "linear", "time", 0.4f, "oncomplete", "OnInitTransitionComplete", "oncompletetarget", gameObject) );
		iTween.MoveTo( this.gameObject, iTween.Hash("y", 0.55f, "easeType", "easeOutQuad", "time", 0.4f ));

	}


	void OnInitTransitionComplete() {
	}

	void SubmitScore(int score) {
	}

	// Update is called once per frame
	void Update () {
		Vector2 newPos = transform.position;
		// The offset is added every frame, so the bob's size depends on frame rate.
		newPos.y += Mathf.Cos( Time.time * 3 ) * 0.001f;
		transform.position = newPos;
	}

	void CreateTransparentBg() {
		bgTransparent.transform.parent = null;
		bgTransparent.transform.position = new Vector3( .5f, .5f, -2.1f);
		bgTransparent.pixelInset = new Rect( -(Screen.width / 2), -(Screen.height / 2), Screen.width + 4, Screen.height + 4 );

		Color tempColor = bgTransparent.color;
		tempColor.a = 0;
		bgTransparent.color = tempColor;
	}
}

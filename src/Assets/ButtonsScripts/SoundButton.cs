/*
 * Toggles sound: a click flips MusicController.soundActive, pauses or resumes audio through
 * AudioListener.pause, and dims the button to match.
 */
using UnityEngine;

public class SoundButton : ButtonBase {

	public GameLogic gameLogic;
	bool used;
	public static bool soundActive = true;
	public GUITexture guiTexture;

	// Use this for initialization
	void Start () {
		guiTexture = GetComponent<GUITexture>();
		SetAlphaState();
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	/// <summary>
	/// Alpha 0.4 marks sound off and 1 marks on; the state is read from MusicController, not from
	/// this class's own soundActive field.
	/// </summary>
	void SetAlphaState() {
		Color color = guiTexture.color;
		if (!MusicController.soundActive) {
			color.a = 0.4f;
		} else {
			color.a = 1;
		}
		guiTexture.color = color;
	}

	public override void OnMouseDownAction() {
		MusicController.soundActive = !MusicController.soundActive;
		AudioListener.pause = !MusicController.soundActive;
		SetAlphaState();
	}

	// Update is called once per frame
	void Update () {

	}
}

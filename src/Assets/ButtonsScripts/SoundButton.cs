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

	void SetAlphaState() {
		Color alpha = guiTexture.color;
		if (!MusicController.soundActive) {
			alpha.a = 0.4f;
		} else {
			alpha.a = 1;
		}
		guiTexture.color = alpha;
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

/*
 * Writes the score into a GUIText and pins it to the top-right corner. It uses the screen size
 * captured in Awake and the horizontal factor read from GUITextScaler.
 */
using UnityEngine;

public class GUIScore : MonoBehaviour {

    private GUIText guiText;
    private GUITextScaler textScaler;

    private float multiplyFactorX;
    private int screenW;
    private int screenH;

	void Awake () {
        guiText = gameObject.GetComponent<GUIText>();
        screenW = Screen.width;
        screenH = Screen.height;
        multiplyFactorX = gameObject.GetComponent<GUITextScaler>().multiplyFactorX;
	}

    public void UpdatePoints(int score) {

        if (!guiText) {
            return;
        }
                   
        guiText.text = "SCORE:"+score.ToString();

        Rect scoreRect = guiText.GetScreenRect();
        // Measured after the text is set, since the width depends on the string. The right margin
        // is 10 px times multiplyFactorX.
        guiText.pixelOffset = new Vector2(screenW - scoreRect.width - 10*multiplyFactorX, screenH-scoreRect.height);
    }
	

	// Update is called once per frame
	void Update () {
	
	}
}

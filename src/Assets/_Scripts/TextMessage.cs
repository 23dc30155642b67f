using UnityEngine;

public class TextMessage : MonoBehaviour {

    public GUIText guiText;

    // Use this for initialization
    void Start () {

    }

    void ShowTextMessage(string message) {
        Color textColor = guiText.color;
        textColor.a = 0;
        guiText.color = textColor;
        guiText.text = message;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Scales a GUIText's font size, and optionally its pixel offset, from a base resolution to the
 * current screen. The base is 1024x768, or 1200x800 when isWeb is set. Awake chooses the base
 * before Start calls InitText. The computed factors are public fields that other components read.
 */
using UnityEngine;

public class GUITextScaler : MonoBehaviour {

    public GUIText guiText;
    private float screenResolutionX;
    private float screenResolutionY;
    public float multiplyFactorX;
    public float multiplyFactorY;
    public float multiplyFactor;
    public float fontSize = 20;
    public bool setOnPosition;
    public Vector2 position = new Vector2();

    private float baseResolutionX = 1024;
    private float baseResolutionY = 768;

    public bool isWeb;

    void Awake() {

        if (isWeb) {
            baseResolutionX = 1200;
            baseResolutionY = 800;
        }


    }

    void Start() {
        InitText();
    }

    public void  InitText() {

        multiplyFactorX = Screen.width / baseResolutionX;
        multiplyFactorY = Screen.height / baseResolutionY;
        // Example: a 2048x1536 screen gives factors 2 and 2, averaged to 2, so a fontSize of 20
        // becomes 40.
        multiplyFactor = (multiplyFactorX + multiplyFactorY) / 2;

        //Scale Font Size
        guiText.fontSize = Mathf.RoundToInt(fontSize * multiplyFactor);
        
        if (setOnPosition) {
            guiText.pixelOffset = new Vector2(position.x * multiplyFactor, position.y * multiplyFactor);
        }
        
    }

	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Resizes a GUITexture's pixel inset at start, mapping it from a reference layout to the current
 * screen by the mean of the width and height ratios. Awake switches the reference to 1200x800 when
 * isWeb is set, before Start runs InitButton.
 */
using UnityEngine;

public class GUITextureScaler : MonoBehaviour {

    public GUITexture texture;
    private float width;
    private float height;
    private float screenResolutionX;
    private float screenResolutionY;
    private float multiplyFactorX;
    private float multiplyFactorY;
    private float multiplyFactor;
    public Vector2 position = new Vector2();
    private Vector2 newPos = new Vector2();
    public bool rePostion = true;
    public bool isWeb;

    private float baseResolutionX = 1024;
    private float baseResolutionY = 768;

    void Awake() {
        if (isWeb) {
            baseResolutionX = 1200;
            baseResolutionY = 800;
        }
    }

	// Use this for initialization
	void Start () {
        InitButton();
	}


    /// <summary>
    /// Uses the fixed 1024x768 reference regardless of any instance's isWeb setting.
    /// </summary>
    public static float GetMultiplyFactor() {
        float baseResolutionX = 1024;
        float baseResolutionY = 768;
        float multiplyFactorX = Screen.width / baseResolutionX;
        float multiplyFactorY = Screen.height / baseResolutionY;
        float multiplyFactor = (multiplyFactorX + multiplyFactorY) / 2;

        return multiplyFactor;
    }

    public void InitButton() {

        multiplyFactorX = Screen.width / baseResolutionX;
        multiplyFactorY = Screen.height / baseResolutionY;
        multiplyFactor = (multiplyFactorX + multiplyFactorY) / 2;

        // InitButton reads the current inset size, so running it a second time multiplies an
        // already scaled size again.
        width = texture.pixelInset.width;
        height = texture.pixelInset.height;

        // With rePostion set, position is given in reference pixels and scaled like the size.
        // Otherwise it is used as raw screen pixels.
        if (rePostion) {
            newPos.x = position.x * multiplyFactor;
            newPos.y = position.y * multiplyFactor;
        }
        else {
            newPos = position;
        }


        texture.pixelInset = new Rect(newPos.x, newPos.y, width*multiplyFactor, height*multiplyFactor);
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * Draws a stamina bar with immediate-mode GUI, scaled from a 1024x768 layout, and tracks whether a
 * single charge is available. ChangeStamina fills the bar. Reaching 1 plays a sound, shows the
 * press prompt and grants one charge, while SuperFart spends that charge and empties the bar.
 * While a charge is held, Update flips showLight every 0.1 s, and OnGUI reads that flag to flash a
 * highlight texture and pulse the smoke icon's alpha.
 */
using UnityEngine;

public class GUIStamina : MonoBehaviour {

    public GUITexture energyTexture;
    private float staminaBarWidth;
    private float screenResolutionX;
    private float screenResolutionY;
    private float multiplyFactorX;
    private float multiplyFactorY;
    private float multiplyFactor;
    private Rect energyRect = new Rect();
    public float stamina = 1;
    public Font textFont;
    public int totalFarts;

    public GUITexture press;
    public Texture smokeTexture;

    public Texture barTexture;
    public Texture baseTexture;
    public Texture barLightTexture;
    
    private float baseResolutionX = 1024;
    private float baseResolutionY = 768;

    private Rect baseTextureRec = new Rect();
    private Rect barTextureRec = new Rect();
    private Rect internalBarTextureRec = new Rect();
    private Rect smokeTextureRec = new Rect();
    private Rect smokeTextureRec2 = new Rect();
    private Rect smokeTextRec = new Rect();
    
    private bool showBarUpAnimation;
    private float barUpTimeElapsed;
    private bool showLight;
    private float lightStateTimeElapsed;
    private float timeToChangeLightState = 0.1f;

	// Use this for initialization
	void Start () {

        press.gameObject.SetActive(false);

        // The scale factor is the mean of the horizontal and vertical ratios. For example,
        // 1280x720 gives (1.25 + 0.9375) / 2 ≈ 1.094, so every rect below grows uniformly.
        multiplyFactorX = Screen.width / baseResolutionX;
        multiplyFactorY = Screen.height / baseResolutionY;
        multiplyFactor = (multiplyFactorX + multiplyFactorY) / 2;

        baseTextureRec = new Rect(7*multiplyFactor, 9*multiplyFactor, 282 * multiplyFactor, 73 * multiplyFactor);
        barTextureRec = new Rect(85 * multiplyFactor, 17 * multiplyFactor, 185 * multiplyFactor, 43 * multiplyFactor);
        // The origin is zero because this rect is drawn inside a GUI group that is already placed
        // at barTextureRec.
        internalBarTextureRec = new Rect(0 , 0 , 185 * multiplyFactor, 43 * multiplyFactor);
        smokeTextureRec = new Rect(8 * multiplyFactor, 2 * multiplyFactor, 87 * multiplyFactor, 71 * multiplyFactor);
        smokeTextureRec2 = new Rect(8 * multiplyFactor, 2 * multiplyFactor, 87 * multiplyFactor, 71 * multiplyFactor);
        smokeTextRec = new Rect(28 * multiplyFactor, 25 * multiplyFactor, 120 * multiplyFactor, 120 * multiplyFactor);
	}

    private void OnGUI() {

        Color guiColor = GUI.color;
        GUI.DrawTexture(baseTextureRec, baseTexture, ScaleMode.ScaleToFit, true);



        if (showLight) {
            GUI.DrawTexture(barTextureRec, barLightTexture,ScaleMode.ScaleToFit,true);
        }

        // The width follows stamina in the range 0 to 1. For example, stamina 0.5 on a 185-unit
        // bar clips the bar to 92.5 units.
        Rect staminaRec = new Rect(barTextureRec.x, barTextureRec.y, barTextureRec.width*stamina, barTextureRec.height);
        
        // The group clips the full-width fill texture to staminaRec, so the bar is cropped rather
        // than squashed.
        GUI.BeginGroup(staminaRec);
        // While charged, the fill is hidden and only the flashing light texture shows.
        if (!showBarUpAnimation) {
         GUI.DrawTexture(internalBarTextureRec, barTexture, ScaleMode.ScaleToFit, true);
        }
        GUI.EndGroup();

        // The alpha set here applies only to the smoke icon drawn next, and it is reset to 1
        // afterwards so later GUI draws are not dimmed.
        if (showBarUpAnimation) {
            if (showLight) {
                guiColor.a = 1;
                GUI.color = guiColor;
            }
            else{
                guiColor.a = 0.4f;
                GUI.color = guiColor;
            }
        }

        GUI.DrawTexture(smokeTextureRec2, smokeTexture, ScaleMode.ScaleToFit, true);
        guiColor.a = 1;
        GUI.color = guiColor;
    }

    public void SuperFart() {
        if (totalFarts <= 0) {
            return;
        }

        press.gameObject.SetActive(false);
        totalFarts--;
        stamina = 0;
    }

    public void ChangeStamina(float amount) {
        // A full bar ignores both gains and losses until SuperFart sets stamina back to 0.
        if (stamina == 1) {
            return;
        }

        stamina += amount;
        if (stamina >= 1) {
            GetComponent<AudioSource>().Play();
            press.gameObject.SetActive(true);
            showBarUpAnimation = true;
            showLight = true;
            stamina = 1;
            // Charges do not stack: reaching full sets the count to exactly one.
            totalFarts = 1;
        }
        else if (stamina <= 0) {
            press.gameObject.SetActive(false);
            showBarUpAnimation = false;
            showLight = false;
            stamina = 0;
        }

    }

    private void Update() {

        // The charge count drives the flashing, so changing totalFarts directly also starts or
        // stops it.
        if (totalFarts == 0) {
            showBarUpAnimation = false;
            showLight = false;
        }
        else {
            showBarUpAnimation = true;
        }

        if (showBarUpAnimation) {
            barUpTimeElapsed += Time.deltaTime;
            lightStateTimeElapsed += Time.deltaTime;
            // A 0.1 s toggle gives one on/off flash cycle every 0.2 s.
            if (lightStateTimeElapsed > timeToChangeLightState) {
                lightStateTimeElapsed = 0;
                showLight = !showLight;
            }
        }
    }
}

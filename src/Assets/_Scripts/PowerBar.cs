/*
 * Slides a power meter in from the left, then moves its marker up and down until a touch begins,
 * and turns the marker's height into a launch power for GameLogic. Show must run before shooting
 * because it sets movePercent, which both the marker tween and the power division use. Hide and
 * Shoot reset the marker to the bottom.
 */
using UnityEngine;

public class PowerBar : MonoBehaviour {

    private GameLogic gameLogic;
    private float shootPower;
    private float movePercent;
    public GUITexture mark;
    public bool readyToShoot;
    public bool onEntranceCompleteFlag;

	// Use this for initialization
	void Start () {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
    public void Show() {
        Debug.Log("SHOW POWER BAR");
        onEntranceCompleteFlag = false;

        transform.position = new Vector2(-0.2f, 0.5f);

        // The marker travels 330 reference pixels, expressed as a fraction of screen height. At
        // 1024x768 that is 330 / 768 ≈ 0.43.
        movePercent = 330 * GUITextureScaler.GetMultiplyFactor()/Screen.height;

        // Shooting is armed only in OnEntranceCompleted, so touches during the slide-in are
        // ignored.
        iTween.MoveTo(gameObject, iTween.Hash("name","showTween", "x", 0.17f, "time", 0.5f, "easeType", "easeOutQuad", "oncomplete", "OnEntranceCompleted"));
    }

    public void Hide() {
        mark.transform.localPosition = new Vector3(0, 0, 1);
        iTween.MoveTo(gameObject, iTween.Hash("x", -0.2f, "time", 0.5f, "easeType", "easeOutQuad", "oncomplete", "OnExitCompleted"));
    }

    void OnExitCompleted() {
        mark.transform.localPosition = new Vector3(0, 0, 1);
        onEntranceCompleteFlag = false;
        gameObject.SetActive(false);
    }

    void OnEntranceCompleted() {
        Debug.Log(mark.gameObject.transform.localPosition);
        mark.gameObject.transform.localPosition = new Vector3(0, 0, 1);
        readyToShoot = true;
        // The ping-pong loop moves the marker between 0 and movePercent, and the name lets Shoot
        // stop exactly this tween.
        iTween.MoveBy(mark.gameObject, iTween.Hash("y", movePercent, "time", 0.3f, "name", "powerBar", "looptype", "pingPong", "easeType", "easeInQuad", "oncomplete",string.Empty));
    }
	
	// Update is called once per frame
	void Update () {
        if (gameLogic.inputManager.touchBegan && readyToShoot) {
            // Dividing by the travel normalises the height to 0 through 1. For example, a marker
            // halfway up yields 0.5.
            shootPower = mark.gameObject.transform.localPosition.y /movePercent;
            Shoot();
        }
	}

    void Shoot() {
        // Cleared so that later touches do nothing until the next entrance completes.
        readyToShoot = false;
        gameLogic.launchPow = shootPower;
        gameLogic.SetLaunchedState();
        iTween.StopByName(mark.gameObject, "powerBar");
        mark.transform.localPosition = new Vector3(0, 0, 1);
    }
}

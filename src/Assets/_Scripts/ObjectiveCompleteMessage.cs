/*
 * Raises an uppercased message from y -0.1 to 0 over 0.2 s. After timeToExit (2 s) it slides the
 * message back down and deactivates it. ShowMessage resets the timer and exit flag, so each call
 * restarts the wait.
 */
using UnityEngine;

public class ObjectiveCompleteMessage : MonoBehaviour {

    public GUIText textMessage;
    private float timeElapsed;
    private bool onExit;
    private float timeToExit = 2;

    void Start() {
        transform.position = new Vector2(0,-0.1f);
    }

    public void ShowMessage(string message) {
        timeElapsed = 0;
        onExit = false;
        textMessage.text = message.ToUpper();
        transform.position = new Vector2(0, -0.1f);
        
        iTween.MoveTo(gameObject, iTween.Hash("y", 0f, "easeType", "easeInQuad", "time", 0.2f));
    }

    void Exit() {
        onExit = true;
        // oncompletetarget names this object so iTween sends onExitComplete back here.
        iTween.MoveTo(gameObject, iTween.Hash("y", -0.1f, "easeType", "easeInExpo", "time", 0.7f, "oncomplete", "onExitComplete", "oncompletetarget", this.gameObject));
    }

    void onExitComplete() {
        gameObject.SetActive(false);
    }
	
	// Update is called once per frame
	void Update () {

        // Once exiting, the timer stops so Exit is not called again every frame.
        if (onExit) {
            return;
        }

        timeElapsed += Time.deltaTime;
        if (timeElapsed > timeToExit) {
            Exit();
        }

	}
}

/*
 * Slides a message in from x 1.5 to 0.6 and shakes it. After about two seconds it shakes again
 * while sliding back out, then deactivates itself. The timer only advances while onScreen is true,
 * which is set when the entry tween completes.
 */
using UnityEngine;

public class MessageFaster : MonoBehaviour {

    private float timeElapsed;
    private bool showTween;
    private bool onScreen;

    void Start() {
       transform.position = new Vector3(1.5f, 0.7f, 0);
    }

    public void Show() {
        timeElapsed = 0;
        onScreen = false;
        transform.position = new Vector2(1.5f, 0.7f);

        iTween.MoveTo(gameObject, iTween.Hash("x", 0.6f, "easeType", "easeOutQuad", "time", 0.4f, "oncomplete", "OnEnterCompleted"));
    }

    void OnEnterCompleted() {
        OnScreenEffect();
        onScreen = true;
    }

    void Update () {
        
        if (onScreen) {
            timeElapsed += Time.deltaTime;
            // onScreen is cleared right after the exit tween starts, so the timer stops and the
            // exit runs once per Show.
            if (timeElapsed >= 2f) {
                OnScreenEffect();
                iTween.MoveTo(gameObject, iTween.Hash("x", 1.5f, "easeType", "easeOutQuad", "time", 0.4f, "oncomplete", "OnEnd"));
                onScreen = false;
            }
        }
    }

    void OnScreenEffect() {
        iTween.ShakeScale(gameObject, iTween.Hash("x", 0.05f, "y", 0.05f, "amount", new Vector3(0.05f, 0.05f, 0.2f), "time", 2.2f));
    }

    void OnEnd() {
        gameObject.SetActive(false);
    }
}

/*
 * Slides its object in from x 1 to x 0 over 0.4 s, then after about two seconds slides it out to x
 * -0.7. When that exit tween completes, the object is deactivated. Calling Show again restarts the
 * sequence.
 */
using UnityEngine;

public class AreaMessage : MonoBehaviour {

    private float timeElapsed;
    private bool showTween;

    void Start() {
        Show();
    }
    public void Show() {

        timeElapsed = 0;
        showTween = false;
        transform.position = new Vector2(1, 0);

        iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "easeType", "easeOutQuad", "time", 0.4f));
    }

    void Update () {
        timeElapsed += Time.deltaTime;
        // showTween stops the exit tween from being started again on every frame after the 2 s
        // mark.
        if (timeElapsed > 2f && !showTween) {
            showTween = true;
            iTween.MoveTo(gameObject, iTween.Hash("x", -0.7f, "easeType", "easeOutQuad", "time", 0.4f, "oncomplete", "OnMessageComplete"));
        }
        
    }

    void OnMessageComplete() {
        gameObject.SetActive(false);
    }
}

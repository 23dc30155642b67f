using UnityEngine;

public class FollowUs : MonoBehaviour {

    // Use this for initialization
    void Start() {
        iTween.ScaleAdd(gameObject, iTween.Hash("x", -0.1f, "y", -0.1f, "easeType", "easeInQuad", "time", 1f, "looptype", "pingPong"));
    }

    void OnMouseDown() {
        Debug.Log("TESTT DOWNN");
        Application.OpenURL("https://www.facebook.com/examplegamepage");
    }

    // Update is called once per frame
    void Update() {
	
	}
}

using UnityEngine;

public class PressEffect : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}

    void OnEnable() {
        iTween.ShakeScale(gameObject, iTween.Hash("x", 0.05f, "y", 0.05f, "amount", new Vector3(0.05f, 0.05f, 0.2f), "time", 2.2f, "loopType", "pingPong"));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

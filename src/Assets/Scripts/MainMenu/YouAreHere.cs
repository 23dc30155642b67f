using UnityEngine;

public class YouAreHere : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.FadeTo(gameObject, iTween.Hash("alpha", 0.7f, "easeType", "linear", "time", 0.5f, "loopType", "pingPong"));
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	
	
	
}

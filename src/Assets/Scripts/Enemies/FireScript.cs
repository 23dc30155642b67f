	using UnityEngine;

public class FireScript : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () 
	{
		
		iTween.MoveAdd(gameObject,iTween.Hash("y", 0.3f, "easeType", "easeInOutQuad", "time", 0.1f, "looptype", "pingPong" ));
        iTween.ScaleAdd(gameObject,iTween.Hash("y", 0.3f, "easeType", "easeInOutQuad", "time", 0.1f, "looptype", "pingPong" ));
		
	}
	
	// Update is called once per frame
	void Update () {
	}
}

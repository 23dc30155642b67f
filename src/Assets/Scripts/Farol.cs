using UnityEngine;

public class Farol : MonoBehaviour {
	public float translateX = 30f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Once offscreen and behind the camera, jumps ahead by translateX to be reused.
		if(!GetComponent<Renderer>().isVisible)
		{
			if (transform.position.x < Camera.main.transform.position.x)
				transform.Translate(new Vector3(translateX, 0, 0));
		}
	}
}

/*
 * When a cloud leaves view, it is moved to the right edge of the viewport at its own height and
 * depth, so clouds scroll back in and loop.
 */
using UnityEngine;

public class Cloud : MonoBehaviour {
	public GameCamera gameCamera;
	// Use this for initialization
	void Start () {
		gameCamera = GameObject.Find("DefaultCamera").GetComponent<GameCamera>();
	}
	
	void OnBecameInvisible(){
		if (gameCamera)
		{
			Vector3 cameraPos = gameCamera.GetComponent<Camera>().transform.position;
			// Viewport x = 1 is the right edge; the z argument is the cloud's distance in front of
			// the camera.
			Vector3 newPos = Camera.main.ViewportToWorldPoint(new Vector3(1f, 0f, transform.position.z - cameraPos.z));
			newPos.y = transform.position.y;
			newPos.z = transform.position.z;
			
			 transform.position = newPos;
		}
	}
		// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

public class PreloaderScreen : MonoBehaviour {
	
	public GUITexture backgroundTexture;

	public float timeElapsed = 0;

	// Use this for initialization
	void Start () {
		
		backgroundTexture.pixelInset = new Rect( -Mathf.Round(Screen.width/2), -Screen.height/2, Screen.width, Screen.height );

	}
	
	// Update is called once per frame
	void Update () {

		timeElapsed += Time.deltaTime;

		if(timeElapsed > 4) {
			Application.LoadLevel("level0");
		}

	}
}

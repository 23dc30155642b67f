/*
 * Slides a banner down 0.3 over 1.5 seconds from just above the top of the screen, then back up
 * over 1 second, and destroys it. Each iTween oncomplete names the next step.
 */
using UnityEngine;

public class StageClearMessage : MonoBehaviour {
	
	public GUIText _guiText;

	// Use this for initialization
	void Start () {
		_guiText.gameObject.transform.position = new Vector3(0.5f, 1.1f, 0);
		 iTween.MoveBy(this.gameObject, iTween.Hash("y", -0.3f, "easeType", "easeOut", "time", 1.5f, "oncomplete", "InOnComplete"));

	}
	
	void OutOnComplete()
	{
		Destroy(this.gameObject);
	}
	
	void InOnComplete()
	{
		 iTween.MoveBy(this.gameObject, iTween.Hash("y", 0.3f, "easeType", "easeOut", "time", 1f, "oncomplete", "OutOnComplete"));
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}

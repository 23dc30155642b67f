/*
 * Shows the opening line on a banner that slides down 0.3 over 2 seconds from just above the top
 * of the screen, then back up over 1 second, and destroys it. Each iTween oncomplete names the
 * next step.
 */
using UnityEngine;

public class StageMessage : MonoBehaviour {
	
	public GUIText _guiText;

	// Use this for initialization
	void Start () {
		_guiText.gameObject.transform.position = new Vector3(0.5f, 1.1f, 0);
		_guiText.text = "Let's FARTY!!!";
		 iTween.MoveBy(this.gameObject, iTween.Hash("y", -0.3f, "easeType", "easeOutQuad", "time", 2f, "oncomplete", "InOnComplete"));

	}
	
	void OutOnComplete()
	{
		Destroy(this.gameObject);
	}
	
	void InOnComplete()
	{
		 iTween.MoveBy(this.gameObject, iTween.Hash("y", 0.3f, "easeType", "easeOutQuad", "time", 1f, "oncomplete", "OutOnComplete"));
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}

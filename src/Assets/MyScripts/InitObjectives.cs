/*
 * Slides an objectives panel between open (y 0.28) and closed (y 0) on each click, and Exit moves
 * it to -0.1, below the screen.
 */
using UnityEngine;

public class InitObjectives : MonoBehaviour {

	public bool isOpen = false;
	// Use this for initialization
	void Start () {
	
	}
	
	public void Open() {
		// The guards make a repeated Open or Close a no-op instead of restarting the tween.
		if ( isOpen ) return;
		
		isOpen = true;
		iTween.MoveTo( this.gameObject, iTween.Hash("y", 0.28f, "easeType", "easeOutQuad", "time", 0.2f ));
	}

	public void Close() {
		if ( !isOpen ) return;

		isOpen = false;
		iTween.MoveTo( this.gameObject, iTween.Hash("y", 0f, "easeType", "easeOutQuad", "time", 0.2f ));
	}

	public void Exit() {
		iTween.MoveTo( this.gameObject, iTween.Hash("y", -0.1f, "easeType", "easeInExpo", "time", 0.7f ));
	}

	void OnMouseDown() {
		if ( isOpen ) {
			Close();	
		} else {
			Open();
		}
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}

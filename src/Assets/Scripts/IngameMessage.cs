/*
 * A floating text popup. SetMessage shows the text and lifts it 2 units, then iTween raises it 6
 * more over 2 seconds and calls onComplete, which destroys it.
 */
using UnityEngine;

public class IngameMessage : MonoBehaviour
{
	public TextMesh textMesh;
	// Use this for initialization
	void Start ()
	{

	}
	
	public void SetMessage(string message)
	{
		textMesh.GetComponent<Renderer>().enabled = true;
		transform.Translate(new Vector3( 0, 2, 0));
		textMesh.text = message;
		
		iTween.MoveBy(this.gameObject, iTween.Hash("y", 6f, "easeType", "linear", "time", 2f, "oncomplete", "onComplete"));	
		
	}
	
	private void onComplete()
	{
		Destroy(this.gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}

/*
 * A floating score popup. On Start it shows the static pointsToShow, read at that moment, and
 * shifts 2 up and 2 back on z. It then rises 4 more over one second and destroys itself.
 */
using UnityEngine;

public class PointsMessage : MonoBehaviour {
	public TextMesh textMesh;
	public static int pointsToShow = 300;
	
	// Use this for initialization
	void Start () {
		SetPoints(pointsToShow);
	}
	
	public void SetPoints(int points)
	{
		
		textMesh.GetComponent<Renderer>().enabled = true;
		transform.Translate(new Vector3( 0, 2, -2));
		textMesh.text = points.ToString();
		
		iTween.MoveBy(this.gameObject, iTween.Hash("y", 4f, "easeType", "linear", "time", 1f, "oncomplete", "onComplete"));	
		
	}
	
	private void onComplete()
	{
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

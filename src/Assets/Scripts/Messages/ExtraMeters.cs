using UnityEngine;

public class ExtraMeters : MonoBehaviour {

	public GameLogic gameLogic;

	public TextMesh textMesh;
	
	// Use this for initialization
	void Start () {
	
	}

	public void MoveRight () {
		iTween.MoveAdd(gameObject, iTween.Hash("y", -6.2f, "x", 8.2f, "easeType", "easeOutQuad", "time", 0.2f));
	}
	
	// Update is called once per frame
	void Update () {
	
		int metersToShow = gameLogic.meters + gameLogic.levelScore + gameLogic.flyMeters;

		textMesh.text = metersToShow.ToString();
	}
}

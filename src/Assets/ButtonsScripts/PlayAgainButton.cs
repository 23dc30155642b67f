using UnityEngine;

public class PlayAgainButton : ButtonBase {

	public GameLogic gameLogic;
	bool used;

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	/// <summary>
	/// Stores start mode 1 in a static field so the value survives reloading scene "l0".
	/// </summary>
	public override void OnMouseDownAction() {
		GameLogic.startMode = 1;
		Application.LoadLevel("l0");
	}

	// Update is called once per frame
	void Update () {
	}

}

using UnityEngine;


public class StoreButton : ButtonBase {

	public GameLogic gameLogic;
	bool used;
	public string storeURL;

	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

	/// <summary>
	/// Opens the storeURL set on this instance, so one script serves every store button.
	/// </summary>
	public override void OnMouseDownAction() {
		Application.OpenURL(storeURL);
	}

	// Update is called once per frame
	void Update () {
	}
}

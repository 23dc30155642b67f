using UnityEngine;

public class MainMenuButton : ButtonBase
{

    public GameLogic gameLogic;
    private bool used;

	// Use this for initialization
	void Start () {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
    public override void OnMouseDownAction()
    {
        GameLogic.startMode = 0;
        Application.LoadLevel("l0");
    }
	
    // Update is called once per frame
	void Update () {
	
	}
}

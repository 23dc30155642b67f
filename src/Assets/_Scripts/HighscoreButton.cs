/*
 * On tap, opens the leaderboard through Idnet.I and only logs the outcome. It logs an error and
 * the exception if one came back, otherwise a message that the leaderboard was closed.
 */
using UnityEngine;

public class HighscoreButton : ButtonBase
{

    public GameLogic gameLogic;
    private bool used;

	// Use this for initialization
	void Start () {
        gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}

    public override void OnMouseDownAction()
    {
        Idnet.I.Leaderboard(
            (leaderboard, leaderboardException) => {
                // A non-null exception takes the error branch. Nothing else reacts to the result.
                if (leaderboardException != null) {
                    Debug.LogError("Leaderboard was unable to load.");
                    Debug.LogException(leaderboardException);
                } else {
                    Debug.Log("User has seen and closed Leaderboard.");
                }
            });
    }

    // Update is called once per frame
    void Update () {
	
	}
}

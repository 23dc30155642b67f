/*
 * Wraps Unity's Social API for Game Center login, leaderboard display and score submission, as one
 * object kept across scene loads. ShowLeaderboard and ReportScore check login first. When the user
 * is not logged in, they start Authenticate with a callback name, and the login callback then runs
 * the pending action. For a report, that callback reads the score stored in scoreToReport. Awake
 * deactivates its own GameObject before registering the singleton, so Start and Update run only if
 * something reactivates it.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class GameCenterScript : MonoBehaviour
{

    private const string CALLBACK_NONE = "none";
    private const string CALLBACK_LEADERBOARD = "leaderboard"; // a funcao que voce deseja chamar depois de estar logado
    private const string CALLBACK_REPORTSCORE = "reportScore"; // a funcao que voce deseja chamar depois de estar logado

    private static GameCenterScript _instance;
	public GUIText debugText;
    public bool isAuth;
    private int scoreToReport;
    public string stringCallBack = CALLBACK_NONE;

    public static GameCenterScript instance
    {
        get
        {
            // Lazily finds an instance in the scene when Awake has not registered one, and marks
            // it to survive scene loads.
            if (_instance == null)
            {
                _instance = GameObject.FindObjectOfType<GameCenterScript>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    void Awake()
    {
        Debug.Log("APAGAR GAME CENTER!!");
        this.gameObject.SetActive(false);

        if (_instance == null)
        {
            _instance = this;
            // Passing the component still keeps the whole GameObject it sits on across scene
            // loads.
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
        {
            // A later copy, e.g. from reloading a scene that contains one, removes itself so only
            // the first survives.
            Destroy(this.gameObject);
        }  
    }

    // Use this for initialization
    void Start()
    {
        // A quiet login at startup; CALLBACK_NONE matches neither branch in the login callback, so
        // nothing follows it.
        Authenticate(CALLBACK_NONE);
    }

    public void Authenticate(string callbackString = CALLBACK_LEADERBOARD)
    {
        // When the user is already logged in, this returns without running the callback action, so
        // callers check login themselves before choosing to call this.
        if (Social.localUser.authenticated)
        {
            return;
        }

        Debug.Log("Authentication......");

        // The lambda runs when the platform finishes login; callbackString is captured, so the
        // action chosen at call time runs then.
        Social.localUser.Authenticate((bool success) =>
        {
            if (success)
            {
                Debug.Log("Authentication successful");

                if (debugText)
                {
                    debugText.text = "Authenticate Sucess!";
                }

                isAuth = true;

                if (callbackString.Equals(CALLBACK_LEADERBOARD))
                {
                    ShowLeaderboard();
                }
                else if (callbackString.Equals(CALLBACK_REPORTSCORE))
                {
                    // Reuses the score that ReportScore saved before it asked for login.
                    ReportScore(scoreToReport);
                }
            }
            else
            {
                Debug.Log("Authebtication FAIL!!!");
                isAuth = false;

                if (debugText)
                {
                    debugText.text = "Authenticate FAIL!";
                }
            }
        }
        );
    }

    public void ShowLeaderboard()
    {
        if (!Social.localUser.authenticated)
        {
         
            Authenticate(CALLBACK_LEADERBOARD);
            return;
        }

        stringCallBack = CALLBACK_NONE;
    
        // Shows the leaderboard limited to today's scores.
        GameCenterPlatform.ShowLeaderboardUI("fartyrushleaderboard", TimeScope.Today);
    }

    public void ReportScore(int score)
    {
        // Stored before the login check so the login callback can resend it.
        scoreToReport = score;
        if (!Social.localUser.authenticated)
        {
            Authenticate(CALLBACK_REPORTSCORE);
            return;
        }

        Social.ReportScore(scoreToReport, "fartyrushleaderboard", HighScoreCheck);
    }

    /// <summary>
    /// Completion callback for Social.ReportScore; the result only picks a log line.
    /// </summary>
    void HighScoreCheck(bool result)
    {
        if (result)
        {
            Debug.Log("score submission successful");

        }
        else
        {
            Debug.Log("score submission failed");
        }
    }

    // Update is called once per frame
    void Update()
    {
    }   
}

using UnityEngine;
using System.Collections.Generic;


public class GameData : MonoBehaviour {
	
	public static int currentLevel = 0;
	public static int levelsComplete = 10;
	public static int totalLevels = 7;

    /// <summary>
    /// Five zero entries. Start writes indexes 0 to 4, so the list must keep at least five.
    /// </summary>
    public static List<int> levelStars = new List<int>(new int[5]);
	
	// Use this for initialization
	void Start () {
		levelStars[0] = 3;
		levelStars[1] = 1;
		levelStars[2] = 0;
		levelStars[3] = 0;
		levelStars[4] = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

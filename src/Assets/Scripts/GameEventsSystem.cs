/*
 * Tracks per-level collection objectives and keeps their progress in PlayerPrefs. On Awake,
 * missing saved data is seeded with level 0 and three incomplete objectives. Three GameEvent
 * objects are then built, marked complete from the saved strings and appended to gameEventList.
 * NewEvent routes a named pickup to the first matching objective, whose addEvent counts toward its
 * total. On reaching it, addEvent reports back through OnEventCompleted, which saves the
 * objective, shows its message and recomputes levelCompleted. SetNextLevel advances the saved
 * level and resets the objectives.
 */
using UnityEngine;
using System.Collections.Generic;


public class GameEvent
{
	public int num;
	public string eventName = string.Empty;
	public string description = string.Empty;
	public bool complete = false;
	public int count = 0;
	public int total;
	public int id;
	
	public GameEventsSystem gameEventsSystem;

    public GameEvent(GameEventsSystem gameEventsSystem)
    {
		this.gameEventsSystem = gameEventsSystem;
	}

	public void addEvent()
	{

		// Completed objectives ignore further pickups, so count stops at total.
		if(complete) return;

		count++;
		// Equality makes completion fire once, on the pickup that brings count to total, e.g. the
		// third chicken when total is 3.
		if(count == total)
		{
			this.complete = true;
			gameEventsSystem.OnEventCompleted(this);
		}else
		{
		}
	}

	void Update()
	{
		
	}
}
public class GameEventsSystem : MonoBehaviour {


	public GameLogic gameLogic;
	public int currentLevel = 0;
	public bool levelCompleted = false;
	public List<GameEvent> gameEventList = new List<GameEvent>();


	void Awake()
	{
		CheckDataExist();
	}

	public void CheckDataExist()
	{
		// The bestScore key marks whether saved data exists; on first run every key is written and
		// saved together.
		if(!PlayerPrefs.HasKey("bestScore"))
		{
			currentLevel = 0;
			PlayerPrefs.SetInt("bestScore", 0);
			PlayerPrefs.SetInt("level", 0);
			PlayerPrefs.SetString("objective0", "incomplete");
			PlayerPrefs.SetString("objective1", "incomplete");
			PlayerPrefs.SetString("objective2", "incomplete");

			PlayerPrefs.SetString("completed", "false");
			PlayerPrefs.Save();
			Debug.Log("CREATE DATA");

			
		}else
		{
			currentLevel = PlayerPrefs.GetInt("level");
		}

		
	
		SetLevelObjectives();

	}

	public void SetLevelObjectives()
	{

		GameEvent gameEvent0 = new GameEvent(this);
		GameEvent gameEvent1 = new GameEvent(this);
		GameEvent gameEvent2 = new GameEvent(this);

		// Only level 0 sets names and totals; on other levels the three events keep empty names
		// and a total of 0.
		if(currentLevel == 0)
		{
			gameEvent0.eventName = "chickenCollected";
			gameEvent0.total = 3;
			gameEvent0.description = "Collect 3 chickens" ;
			
			gameEvent1.eventName = "sodaCollected";
			gameEvent1.total = 2;
			gameEvent1.description = "Collect 2 sodas" ;
			
			gameEvent2.eventName = "donutsCollected";
			gameEvent2.total = 3;
			gameEvent2.description = "Collect 3 donuts" ;
			
			
		}

		// List position 0, 1, 2 matches the objectiveN key suffix, which OnEventCompleted relies
		// on when it saves.
		if(PlayerPrefs.GetString("objective0").Equals("completed"))
		{
			Debug.Log("TRUE 0");
			gameEvent0.complete = true;
		}
		if(PlayerPrefs.GetString("objective1") == "completed")
		{
			Debug.Log("TRUE 1");
			gameEvent1.complete = true;
		}
		
		if(PlayerPrefs.GetString("objective2") == "completed")
		{
			Debug.Log("TRUE 2");
			gameEvent2.complete = true;
		}
	

		gameEventList.Add(gameEvent0);
		gameEventList.Add(gameEvent1);
		gameEventList.Add(gameEvent2);



    }

	public void OnEventCompleted(GameEvent gameEvent)
	{
		// The key comes from the event's list position, e.g. the second event writes objective1;
		// PlayerPrefs.Save is not called here.
		PlayerPrefs.SetString("objective" + gameEventList.IndexOf(gameEvent), "completed");
		gameLogic.ShowObjectiveMessage(gameEvent.description);
		bool complete = true;
		// The level counts as complete when every other objective, compared by name, is already
		// complete, since the one passed in has just finished.
		for (int i = 0; i < gameEventList.Count; i++)
		{
			if(gameEventList[i].eventName == gameEvent.eventName) continue;
			
			if(!gameEventList[i].complete)
			{
				complete = false;
			}
			
		}
		
		levelCompleted = complete;

		

	}
	// Update is called once per frame
	void Update () {
	
	}

	public void SetNextLevel()
	{
		// Level 9 is the highest; a call there changes no saved data.
		if(currentLevel == 9) return;
		PlayerPrefs.SetInt("level", ++currentLevel);
		PlayerPrefs.SetString("objective0", "incomplete");
		PlayerPrefs.SetString("objective1", "incomplete");
		PlayerPrefs.SetString("objective2", "incomplete");
		
		PlayerPrefs.SetString("completed", "false");
		PlayerPrefs.Save();

	}

	public void NewEvent(string eventName)
	{
		
		for(int i = 0; i < gameEventList.Count; i++)
		{
			if(gameEventList[i].eventName == eventName)
			{
				
				// Only the first event with that name is credited, then the search stops.
				gameEventList[i].addEvent();
				return ;
			}
		}
	}
}

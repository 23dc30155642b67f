/*
 * Keeps an endless run supplied with level modules and raises the difficulty with distance. Init
 * drops the first module at moduleInitPos. Each Update, once the last module's EndLimit has moved
 * left of rightLimitTrigger, a new module from the dropper is placed at that end point and becomes
 * lastModule. Outside bonus mode, timers flag when the next picante and balloon may appear
 * (PicanteCreated and BallonCreated reset them), and reaching a distance threshold steps
 * currentDifficulty, passing it to the dropper and changing speed, camera, music or time scale.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessGameModuleManager : MonoBehaviour {
	
	public Transform moduleInitPos;
	public Transform leftLimitTrigger;
	public Transform rightLimitTrigger;
	
	public GameModule firstModule;
	public GameModule lastModule;
	public GameLogic gameLogic;
	
	protected bool isActive;
	
	/// <summary>
	/// Distance thresholds: the value at index i is the meters needed to leave level i. Start
	/// replaces totalDifficultys with the list's count, and the last entry is never used as a
	/// threshold.
	/// </summary>
	public List<float> difficultMeters = new List<float>();
	public int totalDifficultys = 2;
	
	public TriggerActiveModule nextTriggerActiveModule; 
	public Transform nextModuleInitPos;
	
	public Transform fasterMessagePrefab;
	
	public EnlessGameDropper dropper;
	
	public int currentDifficulty = 0; 
	
	
	public float lastPicanteTimeElapsed;
	private float timeToShowPicante = 30.0f;
	
	public bool showNextPicante = false;
	
	public float lastBaloonTimeElapsed;
	private float timeToShowBaloon = 3;
	public bool showNextBaloon;

	public bool onPicante = false;
	public bool isBonus = false;
	
	public bool showBonus = true;
	
	// Use this for initialization
	void Start () 
	{
		this.gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		
		this.totalDifficultys = difficultMeters.Count;
	}
	
	//Inicia os módulos
	public void Init()
	{
		// Update does nothing until Init runs, and after that it needs lastModule to be set.
		this.isActive = true;
	
		this.firstModule = this.DropModule(moduleInitPos.position);
		this.lastModule = this.firstModule;
		SetDifficulty();
	}
	
	// Drop a module on scene
	private GameModule DropModule(Vector2 position)
	{
		GameModule item = this.dropper.GetModule();
		item.gameObject.SetActive(true);
		item.transform.position = position;
		item.moduleManager = this;
		item.leftScreenLimit = leftLimitTrigger;
		// Detaching leaves the module at its world position and keeps it independent of the
		// dropper's hierarchy.
		item.transform.parent = null; 		    
		return item;
	}
	
	public void NotifyModuleDiposed(GameModule gameModule)
	{
		
	}
	
	public void PicanteCreated()
	{
		lastPicanteTimeElapsed = 0.0f;
		showNextPicante = false;
	}
	
	public void BallonCreated()
	{
		lastBaloonTimeElapsed = 0.0f;
		showNextBaloon = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!isActive)
			return;
		
		if(!isBonus)
		{
			if(!onPicante)
			{
				lastPicanteTimeElapsed += Time.deltaTime;
				
				// The timer counts only while onPicante is false; after 30 s it sets
				// showNextPicante and keeps counting until PicanteCreated resets it.
				if(lastPicanteTimeElapsed > timeToShowPicante)
				{
					showNextPicante = true;
				}
			}
			
			
			if(showBonus)
			{
				lastBaloonTimeElapsed += Time.deltaTime;
				
				if(lastBaloonTimeElapsed > timeToShowBaloon)
				{
					showNextBaloon = true;
				}
			}
			
			
			//Verifica se tem a próxima dificuldade e se pode alterar a dificuldade 
			if( (currentDifficulty < totalDifficultys - 1) && (gameLogic.meters >= difficultMeters[currentDifficulty]) ) 
			{
				// At most one level per frame: with thresholds 100 and 250, reaching 260 meters
				// moves from level 0 to 1 on one frame and from 1 to 2 on the next.
				currentDifficulty ++;
				dropper.SetDifficult(currentDifficulty);
				SetDifficulty();
			}
			
		}
		
		
		
		
		//Limita o ultimo módulo pra ir um por um aparecendo 
		if(lastModule.EndLimit.transform.position.x < rightLimitTrigger.position.x)
		{
			// Each new module starts exactly at the previous module's EndLimit, so modules chain
			// end to end, one per frame.
			Vector2 position = lastModule.EndLimit.transform.position;
			lastModule = DropModule(position);
		}
	}
	
	
	/// <summary>
	/// Only levels 0, 2, 3, 4 and 5 change anything. The pitch steps add 0.03 each time, while the
	/// time scale is set to a fixed value per level.
	/// </summary>
	private void SetDifficulty()
	{
		
		//Desenvolvimento de dificuldades
		if(currentDifficulty == 0)
		{
			
			
			
			if(isBonus)
			{
				gameLogic.character.controller.SetMaxSpeed(30.0f);
			}else
			{
				gameLogic.character.controller.SetMaxSpeed(25.0f);
				
			}
			
			// At level 0, the trash ball's speed is set only if one is present.
			if(gameLogic.trashBall)
				gameLogic.trashBall.SetMaxSpeed(26.2f);
		}else if(currentDifficulty == 2)
		{	
			gameLogic.character.controller.SetMaxSpeed(28.0f);
			gameLogic.trashBall.SetMaxSpeed(29.3f);
			gameLogic.gameCamera.ocilatorActive = true;
		}else if(currentDifficulty == 3)
		{
			gameLogic.ShowFasterMessage();
			
			gameLogic.musicController._audio.pitch += 0.03f; 
			Time.timeScale = 1.1f;
		}else if(currentDifficulty == 4)
		{
			gameLogic.ShowFasterMessage();
			gameLogic.musicController._audio.pitch += 0.03f;
			Time.timeScale = 1.2f;
		}else if(currentDifficulty == 5)
		{
			gameLogic.ShowFasterMessage();
			
			gameLogic.musicController._audio.pitch += 0.03f;
			Time.timeScale = 1.3f;
		}
		
	}
}

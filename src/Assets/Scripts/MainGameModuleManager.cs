/*
 * Builds a level by activating pre-placed LevelModule objects end to end while the view moves
 * right. Init fills modulesIdsToUse with every index of modulesList, activates the transition
 * module at moduleInitPos and enables Update. Update appends a random unused module at the last
 * module's EndLimit whenever that limit falls left of rightLimitTrigger. Modules report through
 * NotifyModuleDiposed as they scroll off. Once modulesToExit modules have been created, the
 * manager stops, places the next-section trigger and deactivates itself.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class MainGameModuleManager : MonoBehaviour {
	public Transform moduleInitPos;
	public LevelModule transitionModule;
	public Transform leftLimitTrigger;
	public Transform rightLimitTrigger;
	public LevelModule firstModule;
	public LevelModule lastModule;
	/// <summary>
	/// Gates Update; Init sets it and the end of the section clears it. Being protected lets the
	/// subclass read it too.
	/// </summary>
	protected bool isActive = false;
	private int modulesCreated;
	private int totalModules;
	public int modulesToExit = 5;
	/// <summary>
	/// Pool of modulesList indices not yet drawn; CreateModule removes each index it draws.
	/// </summary>
	public List<int> modulesIdsToUse = new List<int>();
	public TriggerActiveModule nextTriggerActiveModule;
	public Transform nextModuleInitPos;
	public Transform fasterMessagePrefab;
	public bool nextTriggerGoFaster;

	public List<LevelModule> modulesList = new List<LevelModule>();
    public List<LevelModule> modules = new List<LevelModule>();

	private int minRange = 0;
	private int maxRange = 3;
	public GameLogic gameLogic;
	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
	public void Init()
	{
		
		this.modulesCreated = 0 ;
		
		totalModules = this.modulesList.Count;
		
		for(int i = 0; i < totalModules ; i++)
		{
			this.modulesIdsToUse.Add(i);
		}
		
		this.isActive = true;
		
		firstModule = CreateTransitionModule(0, this.moduleInitPos.position);
		
		lastModule = firstModule;
		
		modules.Add(firstModule);
	}
	
	private LevelModule CreateTransitionModule(int id, Vector3 pos)
	{
		
		
		// The transition module is an existing scene object that is moved and activated, not a new
		// copy.
		transitionModule.gameObject.SetActive(true);
		transitionModule.transform.position = pos;
		transitionModule.leftScreenLimit = this.leftLimitTrigger;
		
		this.firstModule = transitionModule;
		this.lastModule = transitionModule;
		transitionModule.moduleManager = this;
		return transitionModule;
		
	}
	
	
	
	
	private LevelModule CreateModule(int id, Vector3 pos)
	{
		
		// Random.Range with int bounds excludes the maximum, so index is a valid position in the
		// pool.
		int index = UnityEngine.Random.Range(0, this.modulesIdsToUse.Count);

		
		int moduleId = this.modulesIdsToUse[index];
		
		// Removing the drawn entry keeps a module from being picked again, e.g. pool [0,1,2] with
		// index 1 yields module 1 and leaves [0,2].
		this.modulesIdsToUse.RemoveRange( index, 1);
		
		this.modulesCreated++;
		
		LevelModule module = modulesList[moduleId].GetComponent<LevelModule>();
		module.gameObject.SetActive(true);
		module.transform.position = pos;
		module.moduleManager = this;
		module.leftScreenLimit = this.leftLimitTrigger;
		
		module.transform.parent = null;
		
		return module;
	}
	
	private void DeleteModule()
	{
		
	}
	
	public void NewLevel()
	{
		
	}
	
	public void ShowNextModuleTrigger()
	{
		if(nextTriggerActiveModule)
		{
			
			Vector2 nextModulePos = new Vector2(0,0);
			// The trigger goes 20 units right of rightLimitTrigger at the start height, and
			// nextModuleInitPos is then moved 50 more along its own x axis.
			nextModulePos.x = rightLimitTrigger.position.x + 20;
			nextModulePos.y = this.moduleInitPos.transform.position.y;
			this.nextModuleInitPos.transform.position = nextModulePos;
			
			this.nextModuleInitPos.transform.Translate(new Vector3(50,0,0));
			
			nextTriggerActiveModule.gameObject.SetActive(true);
			nextTriggerActiveModule.transform.position = nextModulePos;
			
			if(nextTriggerGoFaster)
			{
				nextTriggerActiveModule.goFaster = true;
			}
		}
	}
	
	public void NotifyModuleDiposed(LevelModule levelModule)
	{
		this.modules.Remove(levelModule);
		
		// modulesCreated counts only CreateModule calls, so the transition module is not included.
		if(modulesCreated >= modulesToExit)
		{
			this.isActive = false;
			this.modulesCreated = 0;
			
			ShowNextModuleTrigger();
			
			
			
			// Deactivating the GameObject also halts this Update until something reactivates it.
			this.gameObject.SetActive(false);
		}
	}

	// Update is called once per frame
	void Update () {
		
		if(!this.isActive) return;
		
		int lastModuleIndex = modules.Count-1;
		if(modules[lastModuleIndex])
		{
			if (modulesCreated < modulesToExit)
			{
				// At most one module is added per frame, and only once the last module's end has
				// moved left of the right trigger.
				if(modules[lastModuleIndex].EndLimit.position.x < rightLimitTrigger.position.x)
				{
					
					modules.Add(this.CreateModule(-1, modules[lastModuleIndex].EndLimit.position));
					
				}
				
			}
			
			
		}
		
		
	}
}

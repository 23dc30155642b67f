/*
 * A module manager that drops objects from the right trigger instead of laying modules. Update
 * first waits for the transition module to scroll past the left trigger and destroys it. It then
 * instantiates objectToDropPrefab about every timeToDrop seconds. After dropsToEnd drops and a
 * further finishDelay, it stops and shows the next-section trigger. isActive still comes from the
 * base class Init.
 */
using UnityEngine;

public class TestGameMainModuleManager : MainGameModuleManager {
	
	bool gameStarted = false;
	
	public Transform dropperTransform;
	private float maxYPos = 38;
	private float minYPos = 25;
	private float lastDropTimeElapsed;
	private float timeToDrop = 2.4f;
	public Transform objectToDropPrefab;
	public int totalDrops;
	public int dropsToEnd = 2;
	private float finishDelayTimeElapsed;
	private float finishDelay = 3;
	private bool dropsFinished;
	
	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
	}
	
	void DropObject()
	{
		totalDrops ++;
		Vector2 pos = new Vector2(rightLimitTrigger.position.x, 25);
		
		Transform droppedObject = Instantiate(objectToDropPrefab, pos, Quaternion.identity) as Transform;
	
		droppedObject.parent = null;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!this.isActive) return;
		
		if(gameStarted == false)
		{
			if(transitionModule)
			{
				
				if(transitionModule.EndLimit.transform.position.x < leftLimitTrigger.position.x)
				{
					
					Destroy(transitionModule.gameObject);
					this.modules.Remove(transitionModule);
					gameStarted = true;
				}
			}
		}else
		{
			if(dropsFinished == true)
			{
				finishDelayTimeElapsed += Time.deltaTime;
				
				if(finishDelayTimeElapsed >= finishDelay)
				{
					dropsFinished = true;
					isActive = false;
					ShowNextModuleTrigger();
				}
				
			}else
			{
				lastDropTimeElapsed +=  Time.deltaTime;
				
				if(lastDropTimeElapsed > this.timeToDrop)
				{
					// The timer restarts with a random head start of 0 to 0.99 times 20% of
					// timeToDrop, up to about 0.48 s for 2.4, so gaps range from about 1.92 to 2.4
					// s.
					lastDropTimeElapsed = Random.Range(0,100) * 0.01f * (this.timeToDrop * 0.2f);
					
					DropObject();
					
					Debug.Log(totalDrops + " / " + this.dropsToEnd);
					if(totalDrops >= this.dropsToEnd)
					{
						
						dropsFinished = true;
						
						
						
					}
				}
			}
			
		}
	}
}

/*
 * A level piece checked only while disposed is true, which it is from the start. When EndLimit
 * passes leftScreenLimit, it notifies its MainGameModuleManager, broadcasts Deactive to its
 * children and deactivates itself.
 */
using UnityEngine;

public class LevelModule : MonoBehaviour {
	public Transform EndLimit;
	public bool isTrasitionModule;
	public Transform leftScreenLimit;
	private bool disposed = true;
	public MainGameModuleManager moduleManager;
	public GameObject transitionMessage;
	
	// Use this for initialization
	void Start () {
		if(transitionMessage)
		{
			transitionMessage.SetActive(true);
		}
	}
	
	public void Dispose()
	{
		disposed = true; 	
	}
	
	// Update is called once per frame
	void Update () {
		if(!disposed) return;
		
		if(EndLimit.position.x < leftScreenLimit.position.x)
		{
			moduleManager.NotifyModuleDiposed(this);
			this.gameObject.BroadcastMessage("Deactive");
			this.gameObject.SetActive(false);
			
		}
	}
	
	
}

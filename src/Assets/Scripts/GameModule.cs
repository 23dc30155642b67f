/*
 * A scrolling level piece that waits until its EndLimit passes left of the CameraLeftTrigger
 * object. It then notifies its manager, broadcasts Deactive to its children, returns itself to the
 * handler for reuse and deactivates. Dispose stops these checks.
 */
using UnityEngine;

public class GameModule : MonoBehaviour {
    public ModulesHandler modulesHandler;
	public Transform EndLimit;
	public bool isTrasitionModule;
	public Transform leftScreenLimit;
	private bool disposed;
	public EndlessGameModuleManager moduleManager;
	public GameObject transitionMessage;
	
	// Use this for initialization
	void Start () {
		if(transitionMessage)
		{
			transitionMessage.SetActive(true);
		}

		leftScreenLimit = GameObject.Find("CameraLeftTrigger").transform;
	}
	
	public void Dispose()
	{
		disposed = true; 	
	}
	
	// Update is called once per frame
	void Update () {
		if(disposed) return;
		
		if(EndLimit.position.x < leftScreenLimit.position.x)
		{
			moduleManager.NotifyModuleDiposed(this);
			this.gameObject.BroadcastMessage("Deactive");
            modulesHandler.NotifyModuleReadyToUse(this);
			this.gameObject.SetActive(false);
		}
		else
		{
		}
	}
}

/*
 * Power-up whose visibility is decided each time it is enabled, from the module manager's
 * showNextPicante flag; when hidden, its renderer and collider are off so it is neither drawn nor
 * hit. A successful consume notifies game logic, switches the character to its picante movement
 * state, plays audio and spawns the consume effect.
 */
using UnityEngine;

public class PicantePowerUp : PowerUpBase
{
	public EndlessGameModuleManager moduleManager;
	private bool isActive = true;
	
	protected override void onStart()
	{
		base.onStart ();
		
		moduleManager =  GameObject.Find("MainGameModuleManager").GetComponent<EndlessGameModuleManager>();
		// Adds 0.1 to x and y scale over 0.1 seconds and ping-pongs back in a loop, so the item
		// keeps pulsing.
		iTween.ScaleAdd(gameObject,iTween.Hash("x",0.1f,"y",0.1f,"easeType", "easeInQuad","time", 0.1f,"looptype","pingPong"));
	}
	
	private void OnEnable()
	{
		moduleManager =  GameObject.Find("MainGameModuleManager").GetComponent<EndlessGameModuleManager>();
		Debug.Log("MODULE MANAGER: " + moduleManager.showNextPicante);
		if(moduleManager.showNextPicante == false) {
			Deactivate();
		} else {
			moduleManager.PicanteCreated();
			Activate();
		}
	}
	
	public void Activate()
	{
		isActive = true;
		GetComponent<Renderer>().enabled = true;
		GetComponent<Collider2D>().enabled = true;
	}
	
	public void Deactivate()
	{
		isActive = false;
		GetComponent<Renderer>().enabled = false;
		GetComponent<Collider2D>().enabled = false;
	}
	
	public override bool consume()
	{
		bool consumed = base.consume ();
		
		// The base consume returns false once already consumed, so a repeat pickup skips every
		// picante effect.
		if(!consumed) {
			return consumed;
		}
		
		_gameLogic.PicanteCollected();
		
		_gameLogic.character.SetMovePicanteState();
		
		onPlayAudioClip();
		CreateConsumeEffect();
		
		return consumed;
	}
	
	private void Update()
	{
	}
}

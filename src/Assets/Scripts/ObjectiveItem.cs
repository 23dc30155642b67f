/*
 * On Start, finds the object named GameLogic and reads the event at index objectiveId from its
 * event list. It shows the uppercased description and picks the complete or incomplete texture. An
 * incomplete item also gets a fixed text tint.
 */
using UnityEngine;

public class ObjectiveItem : MonoBehaviour {

	public GameLogic gameLogic;
	
	public int objectiveId;
	
	public GUIText itemText;
	
	public GUITexture guiTexture;
	
	public Texture completeTexture;
	
	public Texture incompleteTexture;
	
	
	// Use this for initialization
	void Start () {
		gameLogic = GameObject.Find("GameLogic").GetComponent<GameLogic>();
		
		// objectiveId must be a valid index into gameEventList.
		GameEvent gameEvent = gameLogic.gameEventsSystem.gameEventList[objectiveId];
		
		itemText.text = gameEvent.description.ToUpper();
		
		if(gameEvent.complete) { 
			guiTexture.texture = completeTexture;
		}else {
			Color col = new Color32(0x25, 0xa1, 0xce, 0xFF);
			itemText.color = col;
			guiTexture.texture = incompleteTexture;
		}
	}
	
	void SetComplete() {

	}
	
	void SetIncomplete() {

	}

	

	
	// Update is called once per frame
	void Update () {
		
	}
	
}

/*
 * Shows one level's button on the map screen. Start labels it with the one-based level number,
 * takes its number sprite from mapScreen.levelNumbers, and picks a state by comparing the
 * zero-based levelToLoad with GameData.levelsComplete. SetState then swaps sprites and visibility,
 * and a click hands the level to mapScreen.LoadLevel.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapLevelButton : MonoBehaviour {
	public int levelToLoad;
	public int levelStars = 2;

	public MapScreen mapScreen;

	private bool pressed = false;

	public TextMesh levelText;

	public List<Sprite> starsList = new List<Sprite>();

	public enum States {
		complete,
		incomplete,
		locked
	}

	public States currentState;

	public Transform levelStarsTransform;
	public Transform buttonImageTransform;
	public Transform particlesTransform;
	public Transform frogFlag;
	public Transform levelNumberSprite;

	public Sprite levelButtonSprite0;
	public Sprite levelButtonSprite1;

	// Use this for initialization
	void Start () {

		levelText.text = (levelToLoad + 1) + ".";

		levelNumberSprite.GetComponent<SpriteRenderer>().sprite = mapScreen.levelNumbers[levelToLoad];

		// With levelsComplete at 3, levels 0 to 2 are complete, level 3 is the next playable one
		// and levels 4 onward are locked.
		if (levelToLoad < GameData.levelsComplete) {
			SetState(States.complete, levelStars);
		}else if (levelToLoad == GameData.levelsComplete) {
			SetState(States.incomplete, levelStars);
		}else {
			SetState(States.locked, levelStars);
		}
	}

	public void SetState(States newState, int stars) {
		levelStars = stars;
		currentState = newState;

		switch (newState) {
		case States.complete:
			SetStateComplete ();
			break;
		case States.incomplete:
			SetStateIncomplete();
			break;
		case States.locked:
			SetStateLocked();
			break;
		default:
			break;
		}
	}

	public void SetStateComplete() {
		levelStarsTransform.gameObject.SetActive (true);
		// starsList is indexed by star count, so a levelStars of 2 needs at least three sprites in
		// the list.
		levelStarsTransform.gameObject.GetComponent<SpriteRenderer>().sprite = starsList[levelStars];
		buttonImageTransform.gameObject.GetComponent<SpriteRenderer>().sprite = levelButtonSprite1;
	}

	public void SetStateIncomplete() {
		levelStarsTransform.gameObject.SetActive (false);
		buttonImageTransform.gameObject.GetComponent<SpriteRenderer>().sprite = levelButtonSprite0;
		
	}

	public void SetStateLocked() {
		levelStarsTransform.gameObject.SetActive (false);
		gameObject.SetActive (true);
		frogFlag.gameObject.SetActive (true);
	}

	void OnMouseDown() {
		if((!pressed) && (!MapScreen.showTransitionToNextLevel) && (currentState != States.locked)) {
			// pressed is never reset, so each button starts at most one load; clicks on locked
			// levels or during the map transition are ignored.
			pressed = true;
			mapScreen.LoadLevel(levelToLoad);
		}
	}

	
	// Update is called once per frame
	void Update () {	
	}
	

	
	
}

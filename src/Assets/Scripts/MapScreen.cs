/*
 * Runs the level-select map, with this object acting as the camera. Start lays out the HUD, places
 * the camera and character on a level button, dollies in and fades in from black. LoadLevel either
 * pans to a new button and calls itself back through MoveCameraToLevelButton and
 * OnCameraOverButtonStartLevel, or fades to black and loads scene "l" plus the index. In the
 * next-level transition, the pan starts from the dolly's completion and the character runs along.
 * Static fields carry the selected level and the transition flag across scene loads.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapScreen : MonoBehaviour {

	public GUITexture blackTexture;
	public GUITexture starsCounterTexture;
	public GUITexture titleTexture;

	public GUIText chapterTitle;
	public GUIText starsCounter;

	public Transform target;
	/// <summary>
	/// Static, so it survives scene loads. LoadLevel compares against it to choose between panning
	/// and starting a level.
	/// </summary>
	public static int levelTarget;
	public int levelToLoad;
	
	public Transform characterTransform;

	public List<MapLevelButton> levelsButtons = new List<MapLevelButton>();

	public List<Sprite> levelNumbers = new List<Sprite>();

	public static bool showTransitionToNextLevel = false;


	public float finalSize = 2.98f;

	Vector3 newPos= new Vector3();

	void Start () {

		Debug.Log ("CURRENT LEVEL " + GameData.currentLevel);

		// Pins the stars counter to the top-right corner, e.g. a 1024x768 screen with a 128x64
		// inset gives (896, 704).
		starsCounterTexture.pixelInset = new Rect(Screen.width - starsCounterTexture.pixelInset.width, Screen.height - starsCounterTexture.pixelInset.height, starsCounterTexture.pixelInset.width, starsCounterTexture.pixelInset.height);

		titleTexture.pixelInset = new Rect(-200, -7, titleTexture.pixelInset.width, titleTexture.pixelInset.height);
		chapterTitle.pixelOffset = new Vector2(20, Screen.height - 20);
		starsCounter.pixelOffset = new Vector2(Screen.width - 130, Screen.height - 20);
		if(showTransitionToNextLevel) {
			// No oncompletetarget is given, so iTween calls MoveCameraToLevelButton on this object
			// when the 2.4 s dolly ends.
			iTween.MoveBy(gameObject, iTween.Hash("z", -2, "easeType", "easeOutQuad", "time", 2.4f, "oncomplete", "MoveCameraToLevelButton"));
			// The character celebrates on button currentLevel-1, and levelToLoad is currentLevel,
			// so the pan that follows goes one button ahead.
			target = levelsButtons[GameData.currentLevel - 1].gameObject.transform;
			levelTarget = GameData.currentLevel;
			levelToLoad = GameData.currentLevel;
			characterTransform.position = target.position;
			characterTransform.gameObject.GetComponent<tk2dSpriteAnimator>().Play("festejo");
			
		}else {
			// No completion callback here: the camera stays on the current button until LoadLevel
			// is called.
			iTween.MoveBy(gameObject, iTween.Hash("z", -2, "easeType", "easeOutQuad", "time", 2.4f));
			target = levelsButtons[GameData.currentLevel].gameObject.transform;
			levelTarget = GameData.currentLevel;
			characterTransform.position = target.transform.position;
		}
		
		// Centres the camera's x and y on the target while keeping its z, before the fade-in
		// starts.
		SetCameraOnTarget();
		
		
		
		newPos = target.position;
		
		// The overlay starts fully opaque over the whole screen and fades to clear over 1 s.
		// OnInitFadeInComplete then disables it.
		Color color = blackTexture.color;
		color.a = 1;
		blackTexture.color = color;
		blackTexture.pixelInset = new Rect( 0, 0, Screen.width, Screen.height );
		
		
		iTween.FadeTo( blackTexture.gameObject, iTween.Hash( "alpha", 0, "easeType", "linear", "time", 1.0f, "oncomplete", "OnInitFadeInComplete", "oncompletetarget", gameObject ) );
		
		
		

	}
	
	void OnInitFadeInComplete() {
		blackTexture.enabled = false;
	}
	
	public void FadeOutToMainMenu() {

		// Re-enabled because OnInitFadeInComplete disabled it after the fade-in.
		blackTexture.enabled = true;

		iTween.FadeTo( blackTexture.gameObject, iTween.Hash( "alpha", 1, "easeType", "linear", "time", 1.0f, "oncomplete", "FadeOutToMainMenuCallback", "oncompletetarget", gameObject ) );
	}
	
	void FadeOutToMainMenuCallback() {

		// Cleared so the next visit to the map does not replay the next-level transition.
		showTransitionToNextLevel = false;
		
		Application.LoadLevel("MainMenu");
	}

	public void MoveCameraToLevelButton() {
		// Pans at the camera's current depth so only x and y change. It lands on
		// OnCameraOverButtonStartLevel after 1.5 s.
		Vector3 pos = levelsButtons[levelToLoad].transform.position;
		pos.z = gameObject.transform.position.z;
		iTween.MoveTo(gameObject, iTween.Hash("position", pos, "easeType", "easeOutQuad", "time", 1.5f, "oncomplete", "OnCameraOverButtonStartLevel", "oncompletetarget", gameObject));
		if(showTransitionToNextLevel) {
			characterTransform.gameObject.GetComponent<tk2dSpriteAnimator>().Play("run");
			// The character reaches the button in 1.4 s, just before the camera's 1.5 s pan ends.
			iTween.MoveTo(characterTransform.gameObject, iTween.Hash("position", levelsButtons[levelToLoad].transform, "easeType", "linear", "time", 1.4f,  "oncomplete", ""));
		}
	}

	/// <summary>
	/// Every path into MoveCameraToLevelButton sets levelTarget equal to levelToLoad first, so this
	/// call takes LoadLevel's start-level branch.
	/// </summary>
	public void OnCameraOverButtonStartLevel() {
		LoadLevel (levelToLoad);
		if (showTransitionToNextLevel) {
			characterTransform.gameObject.GetComponent<tk2dSpriteAnimator>().Play("idle");
		}

	}

	/// <summary>
	/// Selection takes two steps. For example, with levelTarget 2, LoadLevel(4) makes 4 the target
	/// and pans to button 4. The pan's callback then calls LoadLevel(4) again, which fades out and
	/// loads scene l4.
	/// </summary>
	public void LoadLevel(int levelToLoad) {
		if (levelTarget != levelToLoad) {
			this.levelToLoad = levelToLoad;
			levelTarget = this.levelToLoad;
			MoveCameraToLevelButton();
		} else {
			target = levelsButtons[levelToLoad].gameObject.transform;
			this.levelToLoad = levelToLoad;
			finalSize = 1f;
			
			blackTexture.enabled = true;
			
			// A 2 s fade to black ends in OnFadeOutComplete, while the camera dollies 4 units
			// along z over 1 s.
			iTween.FadeTo( blackTexture.gameObject, iTween.Hash( "alpha", 1, "easeType", "linear", "time", 2.0f, "oncompletetarget", gameObject, "oncomplete", "OnFadeOutComplete" ) );
			
			iTween.MoveBy(gameObject, iTween.Hash("z", 4, "easeType", "easeInQuad", "time", 1.0f));
		}
	}


	public void OnFadeOutComplete() {

		// Records the chosen level before loading its scene, named "l" plus the index, e.g. "l4".
		GameData.currentLevel = levelToLoad;
		
		Application.LoadLevel ("l" + levelToLoad);
	}
	
	public void SetCameraOnTarget() {
		
		gameObject.transform.position = new Vector3(target.transform.position.x, target.transform.position.y, gameObject.transform.position.z);
	}

	void Update () {
		
		Vector3 pos = gameObject.transform.position;
		
		newPos.x += (target.position.x - pos.x) * 0.98f * Time.deltaTime;
		newPos.y += (target.position.y - pos.y) * 0.98f * Time.deltaTime;
		
	}
	
	
}

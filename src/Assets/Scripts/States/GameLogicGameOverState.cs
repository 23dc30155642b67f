/*
 * Game-over state that sets timeScale to 1 and then waits timeToShowScreen seconds. In a bonus run
 * it then loads the "bonus" scene, passing meters plus score through the static metersToAdd.
 * Otherwise it shows the final screen once.
 */
using UnityEngine;

public class GameLogicGameOverState : FSMState<GameLogic>
{
	private float timeElapsed;
	private bool showScreen;
	private float timeToShowScreen = 1.0f;
	
	public override void Enter ()
	{
		Time.timeScale = 1;
				
		if(GameLogic.bonusBath) 
		{
			// The bonus path waits 2.2 seconds instead of 1 while bonusReachedMessage is shown and
			// the music is stopped.
			timeToShowScreen = 2.2f;
			Owner.musicController._audio.Stop();
			Owner.bonusReachedMessage.SetActive(true);
		} else {
			Owner.musicController.PlayGameOverMusicAudioClip();	
		}
	}
	
	private void LoadBonusLevel()
	{
		// For example, meters 120 and levelScore 30 give 150, which GameLogic.Start in the bonus
		// scene adds to meters.
		GameLogic.metersToAdd = Owner.meters + Owner.levelScore;
		Application.LoadLevel("bonus");
	}
	
	private void ShowGameOverScreen()
	{
		// showScreen keeps later frames past the delay from creating a second final screen.
		if(showScreen) {
			return;
		}
		showScreen = true;

		Owner.HideGUIStaminaBar();
		Owner.HideGUIScore();
		
		Transform finalScreen = Instantiate(Owner.finalScreenPrefab, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
		finalScreen.parent = null;
	}
	
	public override void Execute ()
	{
		timeElapsed += Time.deltaTime;
		
		if(timeElapsed > timeToShowScreen) {
			if(GameLogic.bonusBath) {
				LoadBonusLevel();
			} else {
				ShowGameOverScreen();
			}
		}
	}
	
	public override void Exit ()
	{
	}
}

/*
 * Runs the game. Start builds a FiniteStateMachine over this object and Update passes every frame
 * to it. Each Set...State method adds a new state component to this GameObject and hands it to
 * FSM.ChangeState. It also keeps per-level counters (a string-keyed stat table, levelScore,
 * picantes, bonus items) and a list of live enemies counted by zone, which ObjectDestroyed and the
 * archer state rely on. Static fields such as startMode, bonusBath and metersToAdd outlive scene
 * loads, so the game-over state can pass data into the bonus scene.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameLogic : MonoBehaviour
{
	/// <summary>
	/// Start checks startMode only against PLAY and MENU when it picks the opening state.
	/// </summary>
	public const int START_MODE_MENU    = 0;
	public const int START_MODE_PLAY    = 1;
	public const int START_MODE_NEW_LEVEL = 2;

	/// <summary>
	/// getStat returns -1 for a key that was never stored, which is distinct from a stored zero.
	/// </summary>
	private Dictionary<string, int> _stats = new Dictionary<string, int>();
	private List<EnemyBase> _enemies = new List<EnemyBase>();
	/// <summary>
	/// Holds the number of registered enemies per zoneId. Enemies whose zoneId is below 0 are added
	/// to _enemies but never counted here.
	/// </summary>
	private Dictionary<int, int> _enemyIdCounts = new Dictionary<int, int>();

	public int flyMeters;
	
	public bool festejo = false;

	public int currentLevel;
	public InputManager inputManager;
	public FiniteStateMachine<GameLogic> FSM;
	public Character character;
	public GameCamera gameCamera;

	public Transform storesButtonsTransform;
	public Transform leaderboardNotAvailableScreenPrefab;
	public Transform howToPlayPrefab;
	public Transform finalScreenPrefab;
	public Transform stageMessagePrefab;
	public Transform pointMessagePrefabs;
	public Transform levelCompleteMessagePrefab;
	public Transform mainMenuPrefabs;
	public Transform guiScoreTransformPrefab;
	public Transform powPrefab;
	public Transform saveOptionsPrefab;
	
	public static bool musicLoaded = false;
	public float maxCameraZoomOut = -50f;
	public AudioClip levelCompleteSound;
	public Transform GUIHearthsPrefab;
	public Transform GUIStaminaBarPrefab;
	
	public GUIStamina guiStamina;
	public GUIScore guiScore;
	
	public MusicController musicController;
	
	public static int startMode = GameLogic.START_MODE_MENU;
	
	public GameEventsSystem gameEventsSystem;
	public float characterInitXPos;
	public int meters = 0;
	public MessageFaster messageFaster;
	public ComboDetector comboDetector;
	public PowerBar powerBar;
	public float launchPow;
	public bool startRunnerState = true;
	public ChemicalBath currentBath;
	public TrashBall trashBall;
	public int picantes;
	public static bool bonusBath;
	
	public FartyDestroyMessage fartyDestroyMessage;
	public static int metersToAdd;
	public bool isBonus;
	public bool isGameOver;
	public int bonusItemsCollected;
	public EndlessGameModuleManager moduleManager;
	public GameObject letsRushMessage;
	public GameObject bonusReachedMessage;
	public int levelScore;
	public ObjectiveCompleteMessage objectiveCompleteMessage;
	public static bool adsActivated = true;
	public static bool firstRun = true;
	
	private void Awake()
	{
		// A missing adsPurchased key also reads as 1 because of the default, so adsActivated
		// becomes false in that case too.
		if(PlayerPrefs.GetInt("adsPurchased", 1) == 1) {
			adsActivated = false;
		}
		
		// bonusBath is static, so it is reset here on each scene load. BonusItemCollected sets it
		// again when the count reaches five.
		bonusBath = false;
		
		comboDetector = GetComponent<ComboDetector>();
		
		if(GameLogic.firstRun) {
			GameLogic.firstRun = false;
		}
		
		
		musicController = GetComponent<MusicController>();
		
		setStat(LevelStats.DIAMONDS_COLLECTED_KEY, 0);
		LevelStats.totalDiamonds = 0;
		
		Screen.orientation = ScreenOrientation.LandscapeRight;
		Application.targetFrameRate = 80;
		
		// The InputManager is added in Awake rather than Start so that scripts reading
		// gameLogic.inputManager from their Update already find it set.
		inputManager = gameObject.AddComponent<InputManager>();
	}
	
	public void ShowSaveOptions()
	{
		Instantiate(saveOptionsPrefab);
	}
	
	public void RemoveGuiScore() 
	{
		Destroy(guiScore.gameObject);
	}
	
	public void ShowHowToPlay()
	{
		Transform howToPlay = Instantiate(howToPlayPrefab, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
		howToPlay.parent = null;
	}
	
	public void BonusItemCollected()
	{
		// The message gets the count before it is incremented, so the first item shows 0.
		character.bonusMessage.ShowBonusMessage(bonusItemsCollected);
		
		bonusItemsCollected++;
		
		// Only the step from 4 to 5 matches, so the bonus switches on once and later items leave
		// it unchanged.
		if(bonusItemsCollected == 5) {
			moduleManager.showBonus = false;
			bonusBath = true;
		}
	}
	
	public void PicanteCollected()
	{
		picantes ++;
		character.chiliMessage.ShowMessage();
	}
	
	public void ShowFartyDestroyMessage()
	{
		if(isBonus)  {
			return;
		}
		
		if(fartyDestroyMessage) {
			fartyDestroyMessage.gameObject.SetActive(true);
			fartyDestroyMessage.Show();
		}
	}
	
	public void ShowFasterMessage()
	{
		if(messageFaster) {
			messageFaster.gameObject.SetActive(true);
			messageFaster.Show();
		}
	}
		
	public void ShowPowerBar()
	{
		powerBar.gameObject.SetActive(true);
		powerBar.Show();
	}
	
	public void HidePowerBar()
	{
		powerBar.Hide();
	}
	
	public void GoFaster()
	{
		ShowFasterMessage();
		// The change adds up over calls: timeScale goes 1.0, 1.2, 1.4 and the music pitch rises
		// 0.05 each time. GameLogicGameOverState.Enter sets timeScale back to 1.
		Time.timeScale += 0.2f;
		musicController._audio.pitch += 0.05f;
	}

	public void ShowGUIScore()
	{
		guiScore.gameObject.SetActive(true);
	}

	public void HideGUIScore()
	{
		guiScore.gameObject.SetActive(false); 
	}
	
	public void ShowGUIStaminaBar()
	{
		guiStamina.gameObject.SetActive(true);
	}
	
	public void HideGUIStaminaBar()
	{
		guiStamina.gameObject.SetActive(false);
	}
	
	private void Start () 
	{
		// The FSM must exist before SetRunnerState or SetIdleState below, because both call
		// FSM.ChangeState.
		FSM = new FiniteStateMachine<GameLogic>(this);
		
		gameCamera = Camera.main.GetComponent("GameCamera") as GameCamera;
		character = GameObject.Find("Character").GetComponent("Character") as Character;
		
		characterInitXPos = character.transform.position.x;
		
		// startRunnerState defaults to true, so the runner state wins over the menu unless that
		// field is set to false. With it false and startMode set to NEW_LEVEL, no state is entered
		// here.
		if(GameLogic.startMode == GameLogic.START_MODE_PLAY || startRunnerState) {
			SetRunnerState();
		} else if(GameLogic.startMode == GameLogic.START_MODE_MENU) {
			ShowMainMenu(); 
			SetIdleState();
			musicController.PlaySplashMusicAudioClip();
		}
		
		if(isBonus) {
			HideGUIStaminaBar();
			HideGUIScore();
			
			Debug.Log("AGREGAR SCORE!!!");
			
			// In the bonus scene, the metersToAdd value set before the scene load is added to
			// meters. Any other scene resets it to 0.
			meters += metersToAdd;
			
			musicController.PlayBonusMusicAudioClip();
		} else {
			metersToAdd = 0;
		}
		
		UpdateScoreGUI();
		
		if(GameObject.Find("preloader")) {
			Destroy(GameObject.Find("preloader"));
		}
	}
	
	public void ShowMainMenu()
	{
		Transform mainMenu = Instantiate(mainMenuPrefabs, new Vector3(0, 0, 0), Quaternion.identity) as Transform;
		mainMenu.parent = null;
	}
		
	public void ShowStageMessage () 
	{
	}
	
	public void AddPoints (int points, bool showMessage = false, Vector2 position = default(Vector2))
	{
		if(showMessage) {
			// pointsToShow is static and is set just before Instantiate, so it holds this call's
			// value when the new message is created. These points go only to the POINTS_KEY stat,
			// not to levelScore.
			PointsMessage.pointsToShow = points;
			Transform pointsMessage = Instantiate(pointMessagePrefabs, position, Quaternion.identity) as Transform;
			pointsMessage.parent = null;
		}
		
		addToStat(LevelStats.POINTS_KEY, points);
	}
	
	public void AddScore(int scoreToAdd, bool showMessage = false, Vector3 position = default(Vector3))
	{
		if(showMessage) {
			PointsMessage.pointsToShow = scoreToAdd;
			// Moves the message one world unit above the given point, for example y 3 becomes 4.
			position.y ++;
			Transform pointsMessage = Instantiate(pointMessagePrefabs, position, Quaternion.identity) as Transform;
			pointsMessage.parent = null;
		}
		
		levelScore += scoreToAdd;
		
		UpdateScoreGUI();
	}
	
	private void UpdateScoreGUI()
	{
		guiScore.UpdatePoints(levelScore);
	}
		
	public int getStat(string name) 
	{
		if(_stats.ContainsKey(name)) {
			return _stats[name];
		}
		
		return -1;
	}
	
	public void addToStat(string name, int value)     
	{
		// A missing key starts at the given value, so addToStat("x", 5) on an empty table stores
		// 5.
		if(_stats.ContainsKey(name)) 
		{
			_stats[name] += value;
		} else {
			_stats.Add(name, value);
		}
	}
	
	public void setStat(string name, int value)     
	{
		if(_stats.ContainsKey(name)) 
		{
			_stats[name] = value;
		} else {
			_stats.Add(name, value);
		}
	}
	
	public void SaveEnemyToList(EnemyBase enemy) 
	{
		_enemies.Add(enemy);
		
		int zoneId = enemy.zoneId;
		
		// Counting skips negative zone ids. The first enemy of a zone inserts a count of 1.
		if(zoneId > -1) {
			if(!_enemyIdCounts.ContainsKey(zoneId)) {
				_enemyIdCounts.Add(zoneId, 1);
			} else {
				_enemyIdCounts[zoneId]++;
			}
		}
	}
	
	public void RemoveEnemyFromList(EnemyBase enemy)
	{
		bool removed = _enemies.Remove(enemy);
		
		// Counts drop only for enemies that were in the list, so removing the same enemy twice
		// decrements its zone only once.
		if(!removed) {
			return;
		}
		
		int zoneId = enemy.zoneId;
		
		if(_enemyIdCounts.ContainsKey(zoneId)) {
			_enemyIdCounts[zoneId]--;
		}
	}

	public int GetEnemyCountForZoneId(int zoneId) 
	{
		return _enemyIdCounts.ContainsKey(zoneId) ? _enemyIdCounts[zoneId] : 0;
	}
	
	public void SetArcherState(bool arrowFollowCamera, int zoneId, Vector3 cameraPosition, Vector2 cameraOffset, float maxCameraZoomOut)
	{
		// maxCameraZoomOut is stored on GameLogic as well as on the state. The state component is
		// fully configured before SendMessageToAll and before it is handed to FSM.ChangeState.
		this.maxCameraZoomOut = maxCameraZoomOut;
		
		GameLogicArcherState state = gameObject.AddComponent<GameLogicArcherState>();
		state.arrowFollowCamera = arrowFollowCamera;
		state.archerStateCameraPosition = cameraPosition;
		state.archerStateCameraOffset = cameraOffset;
		state.archerZoneId = zoneId;
		state.maxCameraZoomOut = maxCameraZoomOut;
		
		this.SendMessageToAll(zoneId);
		FSM.ChangeState(state);
	}

	public void SetGameOverState ()
	{
		// This guard makes any later call return without adding a second game-over state
		// component.
		if (isGameOver) 
			return;
		
		isGameOver = true;
		FSM.ChangeState(gameObject.AddComponent<GameLogicGameOverState>());
	}
	
	public void SetLandedState ()
	{
		FSM.ChangeState(gameObject.AddComponent<GameLogicLandedState>());
		
	}
	
	public void SetLandedFailState ()
	{
		FSM.ChangeState(gameObject.AddComponent<GameLogicLandedFailState>());
	}
	
	public void SetLevelCompleteState ()
	{
		FSM.ChangeState(gameObject.AddComponent<GameLogicLevelCompleteState>());
	}
	
	public void SetRunnerState ()
	{
		if(trashBall) {
			trashBall.gameObject.SetActive(true);
		}
		
		if(letsRushMessage) {
			letsRushMessage.SetActive(true);
		}
		
		ShowGUIScore();
		ShowGUIStaminaBar();
		
		
		ShowStageMessage();
		
		musicController.PlayRunnerMusicAudioClip();
		
		// Each state is a new component created on this GameObject for every call.
		FSM.ChangeState(gameObject.AddComponent<GameLogicRunnerState>());
	}
	
	public void SetLaunchedState ()
	{
		FSM.ChangeState(gameObject.AddComponent<GameLogicLaunchedState>());			
	}
	
	public void SetBathroomState ()
	{
		FSM.ChangeState(gameObject.AddComponent<GameLogicBathroomState>());
	}
	
	public void SetIdleState ()
	{
		FSM.ChangeState(gameObject.AddComponent<GameLogicIdleState>());
	}
	
	private void SendMessageToAll (int archerZoneId)
	{
		GameObject[] gos = GameObject.FindGameObjectsWithTag("destroyable");
    	foreach (GameObject go in gos) {
			// Only root objects tagged destroyable receive StartFight with the zone id.
			// DontRequireReceiver lets objects with no such method be skipped without an error.
			if (go && go.transform.parent == null) {
				go.gameObject.SendMessage("StartFight", archerZoneId, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	public void ObjectDestroyed(DestroyableBase destroyable) 
	{		
		// Non-enemy destroyables are ignored. An enemy is removed from the registry first, then
		// passed to EnemyDestroyed if the archer state is current.
		if(destroyable is EnemyBase) {
			RemoveEnemyFromList((EnemyBase) destroyable);
			
			if(FSM.currentState is GameLogicArcherState) {
				GameLogicArcherState archerState = (GameLogicArcherState) FSM.currentState;
				archerState.EnemyDestroyed((EnemyBase) destroyable);
			}
		}
	}
	
	public void ShowObjectiveMessage(string message)
	{
		objectiveCompleteMessage.gameObject.SetActive(true);
		objectiveCompleteMessage.ShowMessage(message);
	}
	
	public void LevelComplete() 
	{
		SetLevelCompleteState();
	}
	
	public void GameOver() 
	{
		SetGameOverState();
	}
	
	private void Update () 
	{
		// FSM is created in Start, which Unity runs before this object's first Update.
		FSM.Update();
	}
}

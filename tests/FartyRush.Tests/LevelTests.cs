/*
 * Drives the game's levels through the engine host: it loads scenes, presses keys and clicks
 * objects, runs frames and checks game state, PlayerPrefs and the in-memory leaderboard. Helpers
 * build scene objects on the fly, such as triggers, food pickups, a map with three level buttons
 * and older module managers, so scripts that no loaded scene wires up can still be run. Each test
 * starts from the clean engine and prefs file that GameTest sets up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Result messages by score band. Rule_ScoreBands pins the bands: under 1000 is 0, 1000–1999 is
	/// 1, 2000–2999 is 2, 3000–4299 is 3 and 4300 up is 4. Job11's score / 1000 index agrees with
	/// these bands for scores under 4000.
	/// </summary>
	static readonly string[] Results = { "YOU PLAY LIKE A MONKEY!", "YOU NEED WIRE GLASSES!", "YOU KNOW HOW TO FART!", "YOU ARE A FARTY HERO!", "YOU ARE A FARTY KING!" };

	/// <summary>
	/// Makes a named object under parent at local (x, y, 0). The active flag is applied only after
	/// it is parented and placed.
	/// </summary>
	static Transform Go(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g.transform;
	}

	/// <summary>
	/// Adds a T to a fresh active object made by Go and returns that component.
	/// </summary>
	static T New<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component { return Go(name, parent, x, y).gameObject.AddComponent<T>(); }

	/// <summary>
	/// A trigger box 1 wide and h high, centred on (x, y), by default at y 1.5 with h 1. With h 20
	/// at y 1.5 it spans y −8.5 to 11.5.
	/// </summary>
	static GameObject Trigger(string name, float x, float y = 1.5f, float h = 1)
	{
		GameObject g = Go(name, null, x, y).gameObject;
		var b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(1, h);
		b.isTrigger = true;
		return g;
	}

	/// <summary>
	/// A pickup at height 1.5 with a sprite, whose DiamondPowerUp carries the event name that
	/// objectives count, such as "sodaCollected".
	/// </summary>
	static void Food(float x, string eventName)
	{
		GameObject g = Trigger("Food", x);
		g.AddComponent<SpriteRenderer>();
		g.AddComponent<DiamondPowerUp>().foodEventName = eventName;
	}

	// Runs frames, jumping over the obstacle just ahead, until the condition holds.
	static void Dodge(GameLogic gl, Func<bool> until, int frames)
	{
		// Starts far in the past so a jump is already allowed on frame 0, since 0 − (−100) > 30.
		int jump = -100;
		for (int f = 0; f < frames && !until(); f++)
		{
			float x = gl.character.transform.position.x;
			// Jumps at most once every 31 frames, and only when an object tagged obstacle lies 3
			// to 7 units ahead. With the character at x 10, an obstacle at x 15 makes it press Up,
			// but one at x 18 does not yet.
			if (f - jump > 30 && GameObject.FindGameObjectsWithTag("obstacle").Any(o => o.transform.position.x - x > 3 && o.transform.position.x - x < 7))
			{
				Input.PressKey(KeyCode.UpArrow);
				jump = f;
			}
			// Up is held for 12 frames on each jump and then released.
			if (f - jump == 12) Input.ReleaseKey(KeyCode.UpArrow);
			Engine.Frame();
		}
		// Fails the test when the frames run out before the condition holds.
		Assert.True(until());
	}

	/// <summary>
	/// The two characters at index 7 and 8 of the module's name, compared below with pattern keys
	/// such as "a0" or "c2".
	/// </summary>
	static string Kind(GameModule m) { return m.name.Substring(7, 2); }

	[Fact]
	public void Job10_EndlessLevel_DropsModulesOfTheDifficultyPatterns_RisesWithMeters_ReusesModules()
	{
		GameLogic gl = LoadInPlayMode();
		EndlessGameModuleManager man = gl.moduleManager;
		var dropped = new List<GameModule>();
		Dodge(gl, () =>
		{
			// Records each module the manager drops, once only, and stops when the first recorded
			// one has been switched off.
			if (man.lastModule && !dropped.Contains(man.lastModule)) dropped.Add(man.lastModule);
			return dropped.Count > 0 && !dropped[0].gameObject.activeSelf;
		}, 900);
		// Early in the run, any dropped kind outside a0, b0, b1 and c0 fails the test.
		Assert.Subset(new HashSet<string> { "a0", "b0", "b1", "c0" }, new HashSet<string>(dropped.Select(Kind)));
		Assert.Contains(dropped[0], dropped[0].modulesHandler.moduleListWaiting); // off the screen, it can be dropped again

		GameLogic.metersToAdd = 3000; // as if the run were 3000 m longer
		// 3000 extra meters reach the top difficulty step, 5, within 10 frames.
		Dodge(gl, () => man.currentDifficulty == 5, 10);
		GameModule last = man.lastModule;
		// Waits for a module dropped after the step change, so its kind comes from the top step's
		// patterns.
		Dodge(gl, () => man.lastModule != last, 400);
		Assert.Contains(Kind(man.lastModule), new[] { "a1", "a2", "b0", "b1", "b2", "c0", "c2" });
		// These are the top step's effects: a character speed cap of 28, a trash ball cap of 29.3,
		// gameCamera.ocilatorActive on, the faster message shown, and time running at 1.3.
		Assert.Equal(28f, gl.character.controller.GetMaxSpeed());
		Assert.Equal(29.3f, gl.trashBall.maxSpeed);
		Assert.True(gl.gameCamera.ocilatorActive);
		Assert.True(gl.messageFaster.gameObject.activeSelf);
		Assert.Equal(1.3f, Time.timeScale);
	}

	[Fact]
	public void Rule_DifficultySteps_FollowTheMetersThresholds()
	{
		GameLogic gl = Load("l0"); // menu mode: meters stay as set
		EndlessGameModuleManager man = gl.moduleManager;
		// Starts the manager by hand so that its difficulty follows the meters set below.
		man.Init();
		// Sets the meters, runs 8 frames so the manager reacts, and reads the step.
		Func<int, int> at = m => { gl.meters = m; Engine.Run(8); return man.currentDifficulty; };
		// Each threshold is checked on both sides. 399 stays at step 0 and 400 moves to 1. 900
		// gives 2 and turns the oscillator on. 2200 gives 4, with the faster message and a time
		// scale of 1.2.
		Assert.Equal(0, at(399));
		Assert.Equal(1, at(400));
		Assert.Equal(1, at(899));
		Assert.False(gl.gameCamera.ocilatorActive);
		Assert.Equal(2, at(900));
		Assert.True(gl.gameCamera.ocilatorActive);
		Assert.False(gl.messageFaster.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(4, at(2200));
		Assert.True(gl.messageFaster.gameObject.activeSelf);
		Assert.Equal(1.2f, Time.timeScale);
		Assert.Equal(5, at(1000000)); // the top step stays the top one
		// The dropper is given the same step.
		Assert.Equal(5, man.dropper.difficult);
		Assert.Equal(1.3f, Time.timeScale);
	}

	[Fact]
	public void Rule_PatternsAndModulesRotate_EachOnceBeforeRepeating_ReadyModulesComeBack()
	{
		var h = new PatternDifficultHanlder();
		h.SetPatterns(new List<PatternDifficult> { new PatternDifficult("a", "b"), new PatternDifficult("c"), new PatternDifficult("d", "e", "f") });
		string all = "";
		// Twelve picks from six module types in three patterns make two full rounds.
		for (int i = 0; i < 12; i++) all += h.GetNextModuleType();
		// Each round holds every type once, with each pattern's types next to each other and in
		// order ("ab", "def"). The order of the patterns themselves is not fixed by the test.
		foreach (string half in new[] { all.Substring(0, 6), all.Substring(6) })
		{
			Assert.Equal("abcdef", string.Concat(half.OrderBy(c => c)));
			Assert.Contains("ab", half);
			Assert.Contains("def", half);
		}
		h.GetNextModuleType();
		h.SetPatterns(new List<PatternDifficult> { new PatternDifficult("x") }); // a new difficulty drops the pattern under way
		Assert.Equal("xx", h.GetNextModuleType() + h.GetNextModuleType());

		GameLogic gl = Load("l0");
		// The handler that gives out modules of kind c2 in l0.
		ModulesHandler kind = gl.moduleManager.dropper.moduleProvider.modulesDictionary["c2"];
		var out_ = new List<GameModule>();
		// Four requests, with none returned, give four distinct modules.
		for (int i = 0; i < 4; i++) out_.Add(kind.GetModule());
		Assert.Equal(4, out_.Distinct().Count());
		// Modules 2 and 0, once returned, are the next two given out. They are compared by name,
		// so their order is free.
		kind.NotifyModuleReadyToUse(out_[2]);
		kind.NotifyModuleReadyToUse(out_[0]);
		var back = new[] { kind.GetModule(), kind.GetModule() };
		Assert.Equal(new[] { out_[0], out_[2] }.OrderBy(m => m.name), back.OrderBy(m => m.name));
		// Module 1 is never returned, and a single returned module comes straight back.
		kind.NotifyModuleReadyToUse(out_[3]);
		Assert.Same(out_[3], kind.GetModule());
	}

	[Fact]
	public void Job11_GameOver_FinalScreenScoresKeepsBestPostsIt_PlayAgainAndMainMenu()
	{
		// Registering also logs the account in, so the final screen's score can be posted to the
		// leaderboard.
		Idnet.I.Register("p@farty.rush", "pw", "P", (u, e) => { });
		GameLogic gl = LoadInPlayMode();
		RunUntil(() => Find<FinalScreen>(), 700); // the run ends on the first obstacle
		Engine.Frame();
		FinalScreen fs = Find<FinalScreen>();
		// The final score adds the run's meters, the level score and the flight meters.
		int score = gl.meters + gl.levelScore + gl.flyMeters;
		Assert.True(gl.meters > 0 && gl.levelScore > 0);
		Assert.Equal(score.ToString(), fs.scoreText.text);
		// With fresh prefs any positive score is a new best, so bestMeters takes it and the
		// new-best badge shows.
		Assert.Equal(score, PlayerPrefs.GetInt("bestMeters"));
		Assert.True(fs.newBestTexture.gameObject.activeSelf);
		Assert.Equal(Results[score / 1000], fs.resultMessage.guiTextResult.text);
		Idnet.I.RefreshLeaderboard();
		// The one leaderboard entry is the logged-in account's score.
		Assert.Equal(score, Idnet.I.Highscores.Single().Score);

		Input.Click(Find<PlayAgainButton>().gameObject);
		// LoadedScenes lists every load in order: l0, then l0 again from Play again, then l0 from
		// Main menu.
		RunUntil(() => Engine.LoadedScenes.Count == 2, 60);
		Engine.Frame();
		gl = Find<GameLogic>();
		// Play again starts straight in the run.
		Assert.IsType<GameLogicRunnerState>(gl.FSM.currentState);
		RunUntil(() => Find<FinalScreen>(), 700);
		Input.Click(Find<MainMenuButton>().gameObject);
		RunUntil(() => Engine.LoadedScenes.Count == 3, 60);
		Engine.Frame();
		// Main menu reloads l0, which opens on the main menu screen in the idle state.
		Assert.Equal("l0", Engine.LoadedScenes[2]);
		Assert.NotNull(Find<MainMenuScreen>());
		Assert.IsType<GameLogicIdleState>(Find<GameLogic>().FSM.currentState);
	}

	[Fact]
	public void Rule_ScoreBands_AndOnlyABetterScoreReplacesTheBest()
	{
		// Each score is paired with the band it must show. 4300 appears twice to check that an
		// equal score is not a new best.
		int[] scores = { 999, 1000, 4300, 2000, 4300, 3000, 4299 };
		int[] bands = { 0, 1, 4, 2, 4, 3, 3 };
		int best = 0;
		for (int i = 0; i < scores.Length; i++)
		{
			// Each pass reloads l0 in menu mode and forces the game over with only a level score
			// set.
			GameLogic gl = Load("l0");
			gl.levelScore = scores[i];
			gl.GameOver();
			RunUntil(() => Find<FinalScreen>(), 90);
			Engine.Frame();
			FinalScreen fs = Find<FinalScreen>();
			// Only a strictly higher score counts. 999, 1000 and 4300 each show the badge. 2000,
			// the second 4300, 3000 and 4299 show none, and the best stays 4300.
			bool better = scores[i] > best;
			best = Math.Max(best, scores[i]);
			Assert.Equal(Results[bands[i]], fs.resultMessage.guiTextResult.text);
			Assert.True(fs.resultMessage.resultList[bands[i]].activeSelf);
			Assert.Equal(better, fs.newBestTexture.gameObject.activeSelf);
			Assert.Equal(best, PlayerPrefs.GetInt("bestMeters"));
			Assert.Equal(best.ToString(), fs.bestScoreText.text);
		}
	}

	[Fact]
	public void Job12_BonusLevel_CarriesMeters_BathPowerBarLaunchFlightParachuteLanding()
	{
		GameLogic gl = LoadInPlayMode();
		GameLogic.bonusBath = true; // as after the 5th balloon
		// The run hands over to the bonus scene as the second load.
		RunUntil(() => Engine.LoadedScenes.Count == 2, 900);
		Assert.Equal("bonus", Engine.LoadedScenes[1]);
		// Meters plus level score at the switch; the bonus scene's meters must be at least this.
		int carried = gl.meters + gl.levelScore;
		Engine.Frame();
		gl = Find<GameLogic>();
		Assert.True(gl.meters >= carried);
		RunUntil(() => gl.powerBar.readyToShoot, 1500);
		Assert.IsType<GameLogicBathroomState>(gl.FSM.currentState);
		// Lets 25 more frames pass, then a one-frame press of Up launches the character.
		Engine.Run(25);
		Input.PressKey(KeyCode.UpArrow);
		Engine.Frame();
		Input.ReleaseKey(KeyCode.UpArrow);
		Assert.IsType<CharacterLaunchedState>(gl.character.FSM.currentState);
		// The parachute opens in flight, and by then more than 10 fly meters are counted.
		RunUntil(() => gl.character.parachute.gameObject.activeSelf, 600);
		Assert.True(gl.flyMeters > 10);
		RunUntil(() => gl.FSM.currentState is GameLogicLandedState, 3000);
		Assert.IsType<CharacterMoveIdleState>(gl.character.FSM.currentState);
		Assert.NotNull(Find<FinalScreen>());
		// The static final score holds the sum of all three counts.
		Assert.Equal(gl.meters + gl.levelScore + gl.flyMeters, FinalScreen.score);
	}

	[Fact]
	public void Rule_BonusLanding_OffTheTargetIsADeath()
	{
		// Loaded directly, not reached through a run.
		GameLogic gl = Load("bonus");
		RunUntil(() => gl.powerBar.readyToShoot, 1500);
		Input.PressKey(KeyCode.UpArrow);
		Engine.Frame();
		// Moves the landing target 100 units and the floor 20 units away, so the flight comes down
		// off the target; that kills the character and ends the game.
		Find<LandingTarget>().transform.position += new Vector3(100, 0, 0);
		GameObject.Find("Floor").transform.position += new Vector3(20, 0, 0); // the ground under the bath
		RunUntil(() => gl.character.FSM.currentState is CharacterDeathState, 3000);
		Assert.IsType<GameLogicGameOverState>(gl.FSM.currentState);
		// Input is switched on by hand so that the check below shows SetLandedFailState turning it
		// off.
		gl.inputManager.SetActive();
		gl.SetLandedFailState(); // the failed landing's end (no caller in the scripts) turns input off
		Assert.False(gl.inputManager.isActive);
	}

	[Fact]
	public void Job16_LevelComplete_FinishTrigger_ScreenStarsPointsCelebrationUnlock()
	{
		// No level is complete yet, so finishing level 0 raises the count to 1.
		GameData.levelsComplete = 0;
		GameLogic gl = LoadInPlayMode();
		var star = new Texture2D(1, 1);
		// The texture is set on the prefab before the screen is made, so the instance carries it.
		gl.levelCompleteMessagePrefab.GetComponent<LevelCompleteScreen>().starTexture1 = star;
		// A finish line at x 15 with festejo set; the character must end in CharacterFestejoState.
		Trigger("Finish", 15, 1.5f, 20).AddComponent<TriggerFinish>().festejo = true;
		// 250 points, which the level-complete state passes to the screen's PointsCounter.
		gl.AddPoints(250);
		RunUntil(() => gl.FSM.currentState is GameLogicLevelCompleteState, 300);
		Assert.IsType<CharacterFestejoState>(gl.character.FSM.currentState);
		Assert.False(gl.guiScore.gameObject.activeSelf);
		Assert.Equal(1, GameData.levelsComplete);
		LevelCompleteScreen screen = Find<LevelCompleteScreen>();
		PointsCounter points = Find<PointsCounter>();
		Engine.Frame();
		// On the first frame the stars don't show the texture yet; they get it once the counter
		// has finished at 250.
		Assert.NotEqual(star, screen.starsList[0].texture);
		RunUntil(() => !points.isActive, 300);
		Assert.Equal("250", points.guiText_.text);
		Assert.All(screen.starsList, s => Assert.Same(star, s.texture));
	}

	[Fact]
	public void Rule_EndGameAction_CompletesTheLevel_UnlockingOnlyFromTheLastOpenLevel_NoPressHeld_NoPoints()
	{
		// Three levels are open and level 1 is played, so finishing it leaves levelsComplete at 3.
		GameData.levelsComplete = 3;
		GameData.currentLevel = 1;
		GameLogic gl = LoadInPlayMode();
		GameObject t = Trigger("Sequence", 15, 1.5f, 20);
		// Kept inactive while the sequence gets its target and action, then switched on.
		t.SetActive(false);
		var seq = t.AddComponent<ActionSequenceTrigger>();
		seq.actionsTarget = gl.character.transform;
		seq.actions.Add(New<EndGameAction>("End", t.transform));
		t.SetActive(true);
		// Runs until the character passes x 12, short of the trigger box, which starts at 14.5.
		RunUntil(() => gl.character.transform.position.x > 12, 300);
		// Up pressed in the frame the controls lock is not held through the lock.
		RunUntil(() => { Input.PressKey(KeyCode.UpArrow); return gl.FSM.currentState is GameLogicLevelCompleteState; }, 30);
		// From here on, 60 frames must not raise the character.
		float y = gl.character.transform.position.y;
		Engine.Run(60);
		Assert.True(gl.character.transform.position.y <= y, "no jump while the controls are locked");
		Assert.NotNull(Find<LevelCompleteScreen>());
		Assert.Equal(0, Find<PointsCounter>().totalPoints); // the level gave no points
		Assert.Equal(3, GameData.levelsComplete);
	}

	/// <summary>
	/// Like New, but placed at the parent's origin and optionally inactive.
	/// </summary>
	static T Part<T>(string name, Transform parent, bool active = true) where T : Component { return Go(name, parent, 0, 0, active).gameObject.AddComponent<T>(); }

	/// <summary>
	/// A map camera with its GUI parts and three level buttons 10 units apart at y 2. Each button
	/// has four star sprites, two button sprites and a hidden flag.
	/// </summary>
	static MapScreen Map()
	{
		MapScreen m = New<MapScreen>("MapCamera");
		m.blackTexture = Part<GUITexture>("Black", null);
		m.starsCounterTexture = Part<GUITexture>("StarsCounter", null);
		m.titleTexture = Part<GUITexture>("Title", null);
		m.chapterTitle = Part<GUIText>("Chapter", null);
		m.starsCounter = Part<GUIText>("Stars", null);
		m.characterTransform = Part<tk2dSpriteAnimator>("MapCharacter", null).transform;
		Part<SpriteRenderer>("YouAreHere", m.characterTransform).gameObject.AddComponent<YouAreHere>();
		for (int i = 0; i < 3; i++)
		{
			MapLevelButton b = New<MapLevelButton>("Level" + i, null, 10 * i, 2);
			b.mapScreen = m;
			b.levelToLoad = i;
			b.levelText = Part<TextMesh>("Text", b.transform);
			b.levelNumberSprite = Part<SpriteRenderer>("Number", b.transform).transform;
			b.levelStarsTransform = Part<SpriteRenderer>("Stars", b.transform).transform;
			b.buttonImageTransform = Part<SpriteRenderer>("Image", b.transform).transform;
			b.frogFlag = Go("Flag", b.transform, 0, 0, false);
			b.starsList = new List<Sprite> { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
			b.levelButtonSprite0 = new Sprite();
			b.levelButtonSprite1 = new Sprite();
			m.levelNumbers.Add(new Sprite());
			m.levelsButtons.Add(b);
		}
		return m;
	}

	static Sprite Image(MapLevelButton b) { return b.buttonImageTransform.GetComponent<SpriteRenderer>().sprite; }

	[Fact]
	public void Job17_Map_ButtonStatesFromGameData_ChoosingALevelLoadsIt_BackToMainMenu()
	{
		GameData.levelsComplete = 1;
		MapScreen m = Map();
		new GameObject("GameData").AddComponent<GameData>();
		Engine.Frame();
		Assert.Equal(new[] { 3, 1, 0, 0, 0 }, GameData.levelStars); // the map's game data starts with its stars
		List<MapLevelButton> b = m.levelsButtons;
		// With one level complete, button 0 is complete, button 1 is incomplete and button 2 is
		// locked, with button 2's flag shown.
		Assert.Equal(new[] { MapLevelButton.States.complete, MapLevelButton.States.incomplete, MapLevelButton.States.locked }, b.Select(x => x.currentState));
		Assert.True(b[0].levelStarsTransform.gameObject.activeSelf);
		Assert.Same(b[0].levelButtonSprite1, Image(b[0]));
		Assert.False(b[1].levelStarsTransform.gameObject.activeSelf);
		Assert.Same(b[1].levelButtonSprite0, Image(b[1]));
		// A button's label is its level number plus one, followed by a dot.
		Assert.Equal("2.", b[1].levelText.text);
		Assert.True(b[2].frogFlag.gameObject.activeSelf);
		Assert.Equal(0, m.transform.position.x);
		Engine.Run(20);
		Assert.True(m.characterTransform.GetComponentInChildren<SpriteRenderer>().materials[0].color.a < 1); // "you are here" blinks

		Input.Click(b[2].gameObject); // locked: nothing happens
		Engine.Run(20);
		Assert.Equal(0, m.transform.position.x);
		Input.Click(b[1].gameObject);
		RunUntil(() => m.transform.position.x > 9.99f, 200); // the camera moves to the level
		Assert.True(m.blackTexture.color.a < 0.1f);
		RunUntil(() => m.blackTexture.color.a > 0.9f, 200); // then fades out
		// The chosen level loads as l1 and becomes GameData.currentLevel.
		RunUntil(() => Engine.LoadedScenes.Contains("l1"), 300);
		Assert.Equal(1, GameData.currentLevel);

		// A second map, used for the way back.
		m = Map();
		Engine.Frame();
		m.FadeOutToMainMenu(); // no caller in the scripts: the map's back button would send it
		RunUntil(() => Engine.LoadedScenes.Contains("MainMenu"), 120);
	}

	[Fact]
	public void Job18_Objectives_EatingNamedFoodCompletesOne_MessageSaved_ListShowsIt_NextLevelResets()
	{
		GameLogic gl = LoadInPlayMode();
		// Fresh prefs start all three objectives as incomplete.
		Assert.Equal(new[] { "incomplete", "incomplete", "incomplete" }, new[] { 0, 1, 2 }.Select(i => PlayerPrefs.GetString("objective" + i)));
		// Two sodas complete objective 1, while the single donut leaves objective 2 open.
		Food(4, "sodaCollected");
		Food(7, "donutsCollected");
		Food(10, "sodaCollected");
		RunUntil(() => gl.objectiveCompleteMessage.gameObject.activeSelf, 200);
		Assert.Equal("COLLECT 2 SODAS", gl.objectiveCompleteMessage.textMessage.text);
		Assert.Equal("completed", PlayerPrefs.GetString("objective1"));
		Assert.Equal("incomplete", PlayerPrefs.GetString("objective2"));

		// An objectives list at the origin, with items for objectives 1 and 2.
		GameObject list = Trigger("Objectives", 0, 0);
		list.AddComponent<InitObjectives>();
		var items = new ObjectiveItem[2];
		for (int i = 0; i < 2; i++)
		{
			ObjectiveItem o = items[i] = Part<ObjectiveItem>("Objective", list.transform);
			o.objectiveId = i + 1;
			o.itemText = Part<GUIText>("Text", o.transform);
			o.guiTexture = Part<GUITexture>("Icon", o.transform);
			o.completeTexture = new Texture2D(1, 1);
			o.incompleteTexture = new Texture2D(1, 1);
		}
		// A click slides the list to y 0.28 and fills each item's text and icon from the saved
		// state.
		Input.Click(list);
		Engine.Run(30);
		Assert.Equal(0.28f, list.transform.position.y, 3);
		Assert.Equal("COLLECT 2 SODAS", items[0].itemText.text);
		Assert.Same(items[0].completeTexture, items[0].guiTexture.texture);
		Assert.Same(items[1].incompleteTexture, items[1].guiTexture.texture);

		gl.gameEventsSystem.SetNextLevel(); // no caller in the scripts
		// The next level is saved as 1, and its objectives start incomplete again.
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal("incomplete", PlayerPrefs.GetString("objective1"));
	}

	[Fact]
	public void Rule_Objectives_CountToTheirTotal_CompleteOnce_SavedAcrossRuns_LevelCompleteWhenAllThree()
	{
		GameEventsSystem ev = Load("l0").gameEventsSystem;
		Action<string, int> eat = (name, n) => { for (int i = 0; i < n; i++) ev.NewEvent(name); };
		// Pizza doesn't count toward objective 0, and two chicken are not enough.
		eat("pizzaCollected", 1);
		eat("chickenCollected", 2);
		Assert.False(ev.gameEventList[0].complete);
		Assert.Equal("incomplete", PlayerPrefs.GetString("objective0"));
		// Two more chicken make four, but the count stops at its total of 3 and the objective is
		// saved.
		eat("chickenCollected", 2);
		Assert.True(ev.gameEventList[0].complete);
		Assert.Equal(3, ev.gameEventList[0].count);
		Assert.Equal("completed", PlayerPrefs.GetString("objective0"));
		Assert.False(ev.levelCompleted);

		ev = Load("l0").gameEventsSystem; // a later run keeps the completed objective only
		Assert.Equal(new[] { true, false, false }, ev.gameEventList.Select(e => e.complete));
		// Two sodas and three donuts complete the other two objectives, and with all three done
		// the level is complete.
		eat("sodaCollected", 2);
		Assert.False(ev.levelCompleted);
		eat("donutsCollected", 3);
		Assert.True(ev.levelCompleted);

		PlayerPrefs.SetInt("level", 9);
		ev = Load("l0").gameEventsSystem;
		ev.SetNextLevel(); // the last level has no next
		Assert.Equal(9, PlayerPrefs.GetInt("level"));
		Assert.Equal("completed", PlayerPrefs.GetString("objective2"));
	}

	/// <summary>
	/// An inactive module whose EndLimit child sits length units to its right.
	/// </summary>
	static LevelModule Module(string name, float length)
	{
		var g = new GameObject(name);
		g.SetActive(false);
		LevelModule m = g.AddComponent<LevelModule>();
		m.EndLimit = Go("EndLimit", g.transform, length);
		return m;
	}

	/// <summary>
	/// Builds a manager of type T wired to the camera's limit triggers, starting at the character's
	/// x. It gets a 30-long transition module and the given number of 30-long modules, and its
	/// object stays inactive while these fields are set.
	/// </summary>
	static T Manager<T>(GameLogic gl, int modules) where T : MainGameModuleManager
	{
		LevelModule transition = Module("Transition", 30); // before the manager: its own Update runs first
		var g = new GameObject(typeof(T).Name);
		g.SetActive(false);
		T man = g.AddComponent<T>();
		man.leftLimitTrigger = gl.gameCamera.leftTrigger;
		man.rightLimitTrigger = gl.gameCamera.rightTrigger;
		man.moduleInitPos = Go("InitPos", null, gl.character.transform.position.x);
		man.nextModuleInitPos = Go("NextInitPos");
		man.nextTriggerActiveModule = Part<TriggerActiveModule>("NextTrigger", null, false);
		man.transitionModule = transition;
		for (int i = 0; i < modules; i++) man.modulesList.Add(Module("Module" + i, 30));
		g.SetActive(true);
		man.Init(); // no caller in the scripts
		return man;
	}

	[Fact]
	public void Job28_OlderModuleManagers_AndTheEndlessBackground()
	{
		GameLogic gl = LoadInPlayMode();
		GameObject.Find("TriggerActiveModule").SetActive(false); // the endless level stays off
		SpriteRenderer bg = New<SpriteRenderer>("Background", null, 0, 10);
		// A 40-wide background that EndlessModulesCreator repeats three times.
		bg.size = new Vector2(40, 10);
		EndlessModulesCreator back = New<EndlessModulesCreator>("Backgrounds");
		back.modulesToUse.Add(bg.transform);
		back.totalOnScreen = 3;
		MainGameModuleManager man = Manager<MainGameModuleManager>(gl, 3);
		// Only two of the three modules are used before the manager finishes.
		man.modulesToExit = 2;
		TestGameMainModuleManager test = Manager<TestGameMainModuleManager>(gl, 0);
		test.objectToDropPrefab = Engine.Prefab("Drop").transform;

		// Once done, the manager switches itself off, turns its next trigger on and turns its
		// transition module off.
		RunUntil(() => !man.gameObject.activeSelf, 600);
		Assert.True(man.nextTriggerActiveModule.gameObject.activeSelf);
		Assert.False(man.transitionModule.gameObject.activeSelf);
		// The modules moved to positive x are the used ones: there are two, and the first is
		// placed at the transition's end.
		List<LevelModule> used = man.modulesList.Where(m => m.transform.position.x > 0).ToList();
		Assert.Equal(2, used.Count);
		Assert.Equal(man.transitionModule.EndLimit.position.x, used.Min(m => m.transform.position.x), 3);

		// The test manager, which has no modules, drops two copies of Drop and clears its
		// transition; by then the first manager's modules are off.
		RunUntil(() => test.nextTriggerActiveModule.gameObject.activeSelf, 900);
		Assert.True(test.transitionModule == null);
		Assert.Equal(2, test.totalDrops);
		Assert.All(used, m => Assert.False(m.gameObject.activeSelf));
		Assert.Equal(2, Engine.SceneObjects().Count(g => g.name == "Drop(Clone)"));

		float cam = Camera.main.transform.position.x;
		Assert.Equal(3, back.modules.Count);
		Assert.True(back.modules[0].position.x > cam - 61);
		// The backgrounds stay 39.6 apart, less than their 40 width, and the first lies within 61
		// units behind the camera.
		for (int i = 1; i < 3; i++) Assert.Equal(39.6f, back.modules[i].position.x - back.modules[i - 1].position.x, 2);
	}
}

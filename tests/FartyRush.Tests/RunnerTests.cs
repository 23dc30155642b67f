/*
 * Exercises the running game in l0: movement, jump and fart hover, pick-ups and combos, stamina
 * and the super-fart attack, obstacles, lives, death, HUD messages, the camera and alternate
 * controllers. Play loads the level already running and caches GameLogic and Character in gl and
 * c. Body, X and Y read those fields, so tests call Play, or set gl themselves, before using them.
 * Put builds bare test objects at exact floor positions. Tests then step frames and assert on
 * scores, states and positions, often within frame-count windows returned by Engine.Run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The run in l0 (started as "Play again" does), with pick-ups and obstacles placed on the first stretch of floor, before the modules at x 60.
public class RunnerTests : GameTest
{
	const KeyCode Up = KeyCode.UpArrow, Right = KeyCode.RightArrow, Left = KeyCode.LeftArrow;
	/// <summary>
	/// Null until Play or a test sets it; Body, X and Y need c set.
	/// </summary>
	GameLogic gl;
	Character c;

	void Play()
	{
		gl = LoadInPlayMode();
		c = gl.character;
	}

	Rigidbody2D Body { get { return c.GetComponent<Rigidbody2D>(); } }
	float X { get { return c.transform.position.x; } }
	float Y { get { return c.transform.position.y; } }
	static Vector3 Cam { get { return Camera.main.transform.position; } }

	/// <summary>
	/// Holds the key for the given frames and releases it; one frame is a tap, two a firm press.
	/// </summary>
	static void Key(KeyCode k, int frames = 1)
	{
		Input.PressKey(k);
		Engine.Run(frames);
		Input.ReleaseKey(k);
	}

	/// <summary>
	/// Pick-ups default to trigger colliders that the character passes through, and obstacles pass
	/// false for solid ones. T is added last, after the collider and renderer already exist on the
	/// object.
	/// </summary>
	static T Put<T>(string name, float x, float y, string tag = "Untagged", bool trigger = true, float w = 1, float h = 1) where T : Component
	{
		var g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		var b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = trigger;
		g.AddComponent<SpriteRenderer>();
		return g.AddComponent<T>();
	}

	/// <summary>
	/// A solid 2 by 2.5 box centred at y 1.25, so it stands from the floor at y 0 up to 2.5. The
	/// destroyed sprite gives tests a value to compare against once it is smashed.
	/// </summary>
	static ObstacleBase Obstacle(float x)
	{
		var o = Put<ObstacleBase>("Obstacle", x, 1.25f, "obstacle", false, 2, 2.5f);
		o.destroyedSprite = new Sprite();
		return o;
	}

	/// <summary>
	/// Counts only active objects, so hidden or finished effects are left out.
	/// </summary>
	static int Count<T>() where T : Component { return Engine.SceneObjects().Count(g => g.activeInHierarchy && g.GetComponent<T>()); }

	[Fact]
	public void Job05_TheRun_RunsRightOnTheFloorToTopSpeed_MetersCount_CameraFollows_TrashBallChases()
	{
		Play();
		Assert.IsType<GameLogicRunnerState>(gl.FSM.currentState);
		Assert.IsType<CharacterMoveRunState>(c.FSM.currentState);
		Assert.True(gl.trashBall.gameObject.activeSelf && gl.guiScore.gameObject.activeSelf && gl.guiStamina.gameObject.activeSelf);
		float top = 0;
		// The peak x velocity is taken over 100 frames, since speed builds up from the start.
		for (int f = 0; f < 100; f++) { Engine.Frame(); top = Mathf.Max(top, Body.velocity.x); }
		Assert.InRange(top, 24.99f, 25.01f); // difficulty 0's top speed, set when the first module drops
		// Standing on the floor puts the character's y at 1.5.
		Assert.InRange(Y, 1.49f, 1.51f);
		Assert.True(c.controller.landedTrigger.isLanded);
		float x = X, cam = Cam.x, ball = gl.trashBall.transform.position.x;
		// meters is the character's x truncated to an integer.
		Assert.Equal((int)x, gl.meters);
		Engine.Run(60);
		// 60 frames at 25 units per second cover about 25 units, which means one second of game
		// time per 60 frames.
		Assert.InRange(X - x, 24.9f, 25.1f);
		Assert.Equal((int)X, gl.meters);
		Assert.InRange(Cam.x - cam, 24.5f, 25.5f);
		// The camera moves with the character but stays ahead of it.
		Assert.InRange(Cam.x - X, 1, 12); // ahead of the character by its x offset
		// The trash ball covers about 26.2 units in that time, gaining roughly 1.2 on the
		// character.
		Assert.InRange(gl.trashBall.transform.position.x - ball, 26.1f, 26.3f);
	}

	[Fact]
	public void Job06_Jump_FartHoversWhileEnergyLasts_ThenLands()
	{
		Play();
		Engine.Run(40);
		// Up held for two frames starts a jump from the floor.
		Key(Up, 2);
		RunUntil(() => Body.velocity.y <= 0, 40);
		// The jump peaks between y 9 and 11.
		Assert.InRange(Y, 9, 11);
		Assert.False(c.controller.landedTrigger.isLanded);
		float apex = Y;
		// Holding Up in the air starts the fart, with its "farty" clip.
		Input.PressKey(Up);
		Engine.Run(3);
		Assert.True(c.controller.isFarting);
		Assert.Equal("farty", c.anim.CurrentClip.name);
		float energy = c.fartEnergy;
		Engine.Run(20);
		// The fart drains energy and lifts the character more than 3 units above the apex.
		Assert.True(c.fartEnergy < energy && Y > apex + 3);
		RunUntil(() => !c.controller.isFarting, 40);
		// The fart stops once energy runs out, even with Up still held.
		Assert.True(c.fartEnergy <= 0);
		Input.ReleaseKey(Up);
		RunUntil(() => c.controller.landedTrigger.isLanded, 200);
		Engine.Run(5);
		Assert.InRange(Y, 1.49f, 1.51f);
		Assert.Equal("run", c.anim.CurrentClip.name);
		// After landing the run clip returns and energy has begun to refill.
		Assert.True(c.fartEnergy > 0);
	}

	[Fact]
	public void Job07_SuperFart_FullStaminaBar_AttackKeyLaunchesAttackThatSmashes()
	{
		Play();
		// Diamonds sit at x 14, 16, 18 and 20. Their stamina is 4 × 0.12 = 0.48 plus 0.85 from
		// combos, 1.33 in all, capped at 1.
		for (int i = 0; i < 4; i++) Put<DiamondPowerUp>("Diamond", 14 + 2 * i, 1.5f); // quick ones: 0.12 each and combos 2-4 (0.2, 0.25, 0.4)
		ObstacleBase o = Obstacle(38);
		Tomtom tomtom = Put<Tomtom>("Tomtom", 50, 1.5f, "destroyable", false, 2, 3);
		tomtom.gameObject.AddComponent<Rigidbody2D>();
		tomtom.gameObject.AddComponent<tk2dSpriteAnimator>();
		tomtom.explotionPrefab = Engine.Prefab("Boom").transform;
		GUIStamina bar = gl.guiStamina;
		// At 0.8 the bar is not full, so the press prompt stays hidden.
		RunUntil(() => bar.stamina > 0.8f, 120);
		Assert.False(bar.press.gameObject.activeSelf);
		// Reaching full counts one super fart and shows the prompt.
		RunUntil(() => bar.totalFarts == 1, 10);
		Assert.Equal(1f, bar.stamina);
		Assert.True(bar.press.gameObject.activeSelf);
		// Right with a full bar starts the attack, empties the bar and hides the prompt.
		Key(Right, 2);
		Assert.IsType<CharacterMoveAttackState>(c.FSM.currentState);
		Assert.True(c.onAttack);
		Assert.True(bar.totalFarts == 0 && bar.stamina == 0 && !bar.press.gameObject.activeSelf);
		Engine.Frame();
		// The attack runs at about 43 units per second.
		Assert.InRange(Body.velocity.x, 42.9f, 43.1f);
		RunUntil(() => X > 40, 40);
		// The obstacle at x 38 is smashed in passing: its sprite swaps and its collider is off,
		// and no life is lost.
		Assert.Equal(o.destroyedSprite, o.spriteRenderer.sprite);
		Assert.False(o.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(3, c.lifes);
		// 200 for each diamond plus 100 for the smash gives 900.
		Assert.Equal(4 * 200 + 100, gl.levelScore);
		RunUntil(() => c.FSM.currentState is CharacterMoveRunState, 40);
		Assert.False(c.onAttack);
		Assert.Equal("die", tomtom.animations.CurrentClip.name);
		Assert.Equal(3, c.lifes); // the attack smashes the tomtom and costs no life
	}

	[Fact]
	public void Controllers_RunLeft_MoveTheCharacterLeft()
	{
		Play();
		Engine.Run(40);
		// runLeft sets the x velocity to minus the controller's top speed.
		c.controller.runLeft();
		Engine.Run(2);
		Assert.Equal(-c.controller.maxVelocityX, Body.velocity.x);
		// Disabling the first controller leaves Basic2DGameObjectController2 alone driving the
		// body.
		c.controller.enabled = false;
		var example = c.gameObject.AddComponent<Basic2DGameObjectController2>();
		Engine.Frame();
		example.runLeft();
		Engine.Frame();
		Assert.Equal(-example.maxVelocityX, Body.velocity.x);
	}

	[Fact]
	public void InputManager_CreatedWhereTheSceneHasNone_ReadsTheKeys()
	{
		// CreateInstance builds the manager when the scene has none, and it reads keys on the next
		// frame.
		InputManager.CreateInstance();
		Input.PressKey(Up);
		Engine.Frame();
		Assert.True(InputManager.instance.jumpButtonPressed);
	}

	[Fact]
	public void Job08_PickUps_Diamond_QuickDiamondsCombo_Energy_Balloons_Chili()
	{
		Play();
		var diamond = Put<DiamondPowerUp>("Diamond", 14, 1.5f);
		var second = Put<DiamondPowerUp>("Diamond", 17, 1.5f);
		var energy = Put<EnergyPowerUp>("Energy", 21, 1.5f);
		energy.gameObject.AddComponent<tk2dSpriteAnimator>();
		ComboMessage combo = gl.comboDetector.comboMessage2;
		// A pick-up is collected when its renderer is turned off.
		RunUntil(() => !diamond.GetComponent<Renderer>().enabled, 80);
		Engine.Frame();
		Assert.Equal(200, gl.levelScore);
		// One diamond gives 200 points and 0.12 stamina.
		Assert.InRange(gl.guiStamina.stamina, 0.119f, 0.121f);
		Assert.Equal("200", Find<PointsMessage>().textMesh.text);
		Assert.False(combo.gameObject.activeSelf);
		RunUntil(() => !second.GetComponent<Renderer>().enabled, 20);
		Assert.True(combo.gameObject.activeSelf);
		// The second diamond, three units on, falls within the combo window.
		Assert.InRange(gl.guiStamina.stamina, 0.439f, 0.441f); // 0.12 twice and the combo's 0.2
		RunUntil(() => energy.anim.CurrentClip.name == "collected", 20);
		// Energy adds 0.05 stamina to 0.49 but no level score, which stays at 400.
		Assert.InRange(gl.guiStamina.stamina, 0.489f, 0.491f);
		Assert.Equal(150, gl.getStat("points"));
		Assert.Equal(400, gl.levelScore);

		EndlessGameModuleManager man = gl.moduleManager;
		BonusMessage bonus = c.bonusMessage;
		for (int i = 0; i < 5; i++)
		{
			// Each balloon is placed 6 units ahead once the balloon timer allows one.
			man.lastBaloonTimeElapsed = 3; // a balloon is let in every 3 s
			Engine.Frame();
			var b = Put<Bloon>("Balloon", X + 6, 1.5f);
			b.gameObject.AddComponent<Rigidbody2D>().gravityScale = 0;
			b.gameObject.AddComponent<AudioSource>();
			b.anim = b.gameObject.AddComponent<tk2dSpriteAnimator>();
			RunUntil(() => gl.bonusItemsCollected == i + 1, 30);
			// Balloons one to four each show their own bonus message, and the fifth shows the
			// reached message.
			Assert.True((i < 4 ? bonus.bonus[i] : bonus.reachedMessage).gameObject.activeSelf);
		}
		// Five balloons start the bonus bath and stop further balloons.
		Assert.True(GameLogic.bonusBath);
		Assert.False(man.showBonus);

		man.lastPicanteTimeElapsed = 30; // a chili is let in after 30 s
		Engine.Frame();
		Put<PicantePowerUp>("Chili", X + 6, 1.5f);
		// Touching the chili switches the character into its chili state.
		RunUntil(() => c.FSM.currentState is CharacterMovePicanteState, 30);
		Assert.Equal(1, gl.picantes);
		Assert.True(c.chiliMessage.chilliMessage.gameObject.activeSelf && c.fireAnim.gameObject.activeSelf && man.onPicante);
		Engine.Run(60);
		// In chili mode the speed is 27 rather than 25.
		Assert.InRange(Body.velocity.x, 26.99f, 27.01f);
		int frames = Engine.Run(600, () => c.FSM.currentState is CharacterMoveRunState);
		Assert.InRange(frames, 530, 545); // 10 s less the 61 frames above
		Assert.False(c.fireAnim.gameObject.activeSelf || man.onPicante || c.chiliMessage.chilliMessage.gameObject.activeSelf || bonus.reachedMessage.gameObject.activeSelf);
		// No life was lost over the whole run.
		Assert.Equal(3, c.lifes);
	}

	[Fact]
	public void Job09_Obstacles_FallingOntoOneSmashesIt_HittingOneCostsALifeAndEndsTheGame()
	{
		Play();
		// One obstacle lies under the jump's landing point and a second further on at x 30.
		ObstacleBase below = Obstacle(15.5f), ahead = Obstacle(30);
		Engine.Run(40);
		Key(Up, 2);
		// Landing on the first from above smashes it.
		RunUntil(() => below.spriteRenderer.sprite == below.destroyedSprite, 40);
		Engine.Frame();
		// A smash gives 100 points with a matching points message.
		Assert.Equal(100, gl.levelScore);
		Assert.Equal("100", Find<PointsMessage>().textMesh.text);
		Assert.True(gl.fartyDestroyMessage.gameObject.activeSelf);
		Assert.NotEqual(8f, Cam.y); // the rumble
		Assert.Equal(3, c.lifes);
		Assert.IsType<CharacterMoveRunState>(c.FSM.currentState);

		// Running into the second costs a life and moves the character to the damage state, with
		// an explosion.
		RunUntil(() => c.lifes < 3, 60);
		Assert.Equal(2, c.lifes);
		Assert.IsType<CharacterMoveDamageState>(c.FSM.currentState);
		Assert.True(Count<ExplotionScript>() > 0);
		Assert.IsType<GameLogicRunnerState>(gl.FSM.currentState);
		RunUntil(() => gl.FSM.currentState is GameLogicGameOverState, 30); // when the hit animation ends
		Assert.Equal("hitbirds", c.anim.CurrentClip.name);
		RunUntil(() => Find<FinalScreen>() != null, 80);
		// Game over does not take further lives.
		Assert.Equal(2, c.lifes);
	}

	[Fact]
	public void Job23_HUD_ScoreText_ExtraMeters_Hearts_FasterObjectiveAreaStageAndPointsMessages()
	{
		Play();
		// goFaster makes the module trigger speed the game up to a time scale of 1.2.
		Find<TriggerActiveModule>().goFaster = true;
		// Two items firing sodaCollected complete the "collect 2 sodas" objective, 200 points
		// each.
		for (int i = 0; i < 2; i++) Put<DiamondPowerUp>("Soda", 12 + 3 * i, 1.5f).foodEventName = "sodaCollected";
		// The area and stage messages are built by hand, so their own scripts show and clear them.
		var area = new GameObject("AreaMessage").AddComponent<AreaMessage>();
		var stage = new GameObject("StageMessage").AddComponent<StageMessage>();
		stage._guiText = new GameObject("StageText").AddComponent<GUIText>();
		RunUntil(() => gl.messageFaster.gameObject.activeSelf, 80);
		Assert.InRange(Time.timeScale, 1.19f, 1.21f);
		RunUntil(() => gl.levelScore == 400, 40);
		Engine.Frame();
		Assert.Equal("SCORE:400", gl.guiScore.GetComponent<GUIText>().text);
		Assert.InRange(int.Parse(c.extraMetersGUI.textMesh.text), gl.meters + 399, gl.meters + 400); // meters + score, as of its own Update
		// Each pick-up leaves its own points message.
		Assert.Equal(2, Count<PointsMessage>());
		PointsMessage points = Find<PointsMessage>();
		Assert.Equal("200", points.textMesh.text);
		Assert.True(gl.objectiveCompleteMessage.gameObject.activeSelf);
		Assert.Equal("COLLECT 2 SODAS", gl.objectiveCompleteMessage.textMessage.text);
		Assert.Equal("Let's FARTY!!!", stage._guiText.text);
		Engine.Run(10);
		// Ten frames on, the faster message has slid to x 0.6 and the area message to x 0.
		Assert.InRange(gl.messageFaster.transform.position.x, 0.59f, 0.61f);
		Assert.InRange(area.transform.position.x, -0.01f, 0.01f);
		Engine.Run(140);
		Assert.Equal(3, c.lifes);
		Assert.False(area.gameObject.activeSelf);
		Assert.False(gl.objectiveCompleteMessage.gameObject.activeSelf);
		Assert.False(gl.messageFaster.gameObject.activeSelf);
		// 150 frames later the messages are hidden, and the stage and points messages are
		// destroyed.
		Assert.True(stage == null && points == null);

		GUIHearths hearts = Find<GUIHearths>(); // no script calls UpdateHearths (see the report)
		// Updating to 3 and then to 2 leaves two heart clones, the second placed at pixel x 40.
		hearts.UpdateHearths(3);
		hearts.UpdateHearths(c.lifes - 1);
		Engine.Frame();
		Assert.Equal(2, Engine.SceneObjects().Count(g => g.name == "Heart(Clone)"));
		Assert.Equal(40, hearts.hearthsList[1].pixelInset.x);
	}

	[Fact]
	public void Job25_StepsController_AlternateStepsAddSpeed_UpJumpsThenFartsInTheAir()
	{
		Play();
		Engine.Run(100);
		gl.inputManager.SetInactive(); // the steps controller takes the keys
		// FartyRushController needs both step textures before it runs.
		var steps = c.gameObject.AddComponent<FartyRushController>();
		steps.leftStepTexture = new GameObject("LeftStep").AddComponent<GUITexture>();
		steps.rightStepTexture = new GameObject("RightStep").AddComponent<GUITexture>();
		Engine.Frame();
		// Both step prompts start hidden.
		Assert.False(steps.leftStepTexture.enabled || steps.rightStepTexture.enabled);
		RunUntil(() => steps.rightStepTexture.enabled, 40);
		// The wrong foot, Left while Right is shown, changes nothing and the top speed stays 25.
		Key(Left);
		Assert.True(steps.rightStepTexture.enabled);
		Assert.Equal(25f, c.controller.maxVelocityX);
		// The right step hides its prompt and adds 2, from 25 to 27.
		Key(Right);
		Assert.False(steps.rightStepTexture.enabled);
		Assert.Equal(27f, c.controller.maxVelocityX);
		RunUntil(() => steps.leftStepTexture.enabled, 40);
		// The left step hides its prompt but leaves the top speed at 27.
		Key(Left);
		Assert.False(steps.leftStepTexture.enabled);
		Assert.Equal(27f, c.controller.maxVelocityX);
		// Up jumps and drops the top speed by 4, from 27 to 23.
		Key(Up);
		Assert.Equal(23f, c.controller.maxVelocityX);
		Engine.Run(10);
		// The jump rises without farting; only a new press of Up in the air farts, and releasing
		// it stops the fart.
		Assert.True(Y > 5 && !c.controller.isFarting);
		Input.PressKey(Up);
		Engine.Frame();
		Assert.True(c.controller.isFarting);
		Input.ReleaseKey(Up);
		Engine.Frame();
		Assert.False(c.controller.isFarting);
	}

	[Fact]
	public void Job27_Camera_FollowsWithOffset_GoesToGoalAndZoom_Rumbles_Sways_KeepsAboveLowerLimit()
	{
		gl = Load("l0"); // the menu: the character stands at x 0
		GameCamera cam = gl.gameCamera;
		Engine.Run(120);
		// With the default offset the camera sits to the right of the character at x 0.
		Assert.InRange(Cam.x, 5, 20); // the character is left of centre
		// An offset of 0.5 each way centres the camera on the character.
		cam.setCameraOffset(0.5f, 0.5f);
		Engine.Run(180);
		Assert.InRange(Cam.x, -0.01f, 0.01f);
		// Without a target the camera heads for the goal position and depth.
		cam.target = null;
		cam.setGoalPosition(40, -20);
		cam.setGoalZ(-50);
		Engine.Run(300);
		Assert.InRange(Cam.x, 39.99f, 40.01f);
		Assert.InRange(Cam.y, 7.99f, 8.01f); // its lower limit
		Assert.InRange(Cam.z, -50.1f, -49.9f);
		cam.setGoalPosition(40, 20);
		Engine.Run(180);
		Assert.InRange(Cam.y, 19.99f, 20.01f);
		// A rumble shakes the camera's x by more than 0.3 units within 30 frames.
		cam.DoRumble(4, 0.5f);
		float shake = 0;
		for (int f = 0; f < 30; f++) { Engine.Frame(); shake = Mathf.Max(shake, Mathf.Abs(Cam.x - 40)); }
		Assert.True(shake > 0.3f);
		Engine.Run(180);
		// After the rumble the camera settles back on the goal.
		Assert.InRange(Cam.x, 39.99f, 40.01f);
		// The oscillator sways x across more than 2 units over 200 frames.
		cam.ocilatorActive = true;
		float lo = 40, hi = 40;
		for (int f = 0; f < 200; f++) { Engine.Frame(); lo = Mathf.Min(lo, Cam.x); hi = Mathf.Max(hi, Cam.x); }
		Assert.True(hi - lo > 2);
	}

	[Fact]
	public void ComboDetector_PickUpsWithin06sCountUpToFive_WithMessagesAndStamina_SlowerOnesReset()
	{
		gl = Load("l0");
		ComboDetector combo = gl.comboDetector;
		GUIStamina bar = gl.guiStamina;
		ComboMessage[] messages = { combo.comboMessage2, combo.comboMessage3, combo.comboMessage4, combo.comboMessage5 };
		// Fill after combo counts 2 to 5: 0.2, then 0.2 + 0.25 = 0.45, then + 0.4 = 0.85, then
		// capped at 1.
		float[] fill = { 0.2f, 0.45f, 0.85f, 1 };
		Engine.Run(38);
		// A single pick-up starts a combo count of 1 and adds no stamina.
		combo.ItemCollected();
		Assert.Equal(1, combo.itemCombos);
		Assert.Equal(0, bar.stamina);
		for (int n = 0; n < 4; n++)
		{
			// 35 frames, about 0.58 s at 60 frames a second, falls inside the 0.6 s window, so
			// each pick-up adds one.
			Engine.Run(35);
			combo.ItemCollected();
			Assert.Equal(n + 2, combo.itemCombos);
			Assert.True(messages[n].gameObject.activeSelf);
			Assert.InRange(bar.stamina, fill[n] - 0.001f, fill[n] + 0.001f);
		}
		// 38 frames, about 0.63 s, is over the window, so the count resets to 1.
		Engine.Run(38);
		combo.ItemCollected();
		Assert.Equal(1, combo.itemCombos);
		Engine.Run(80);
		// All combo messages hide themselves within 80 frames.
		Assert.DoesNotContain(messages, m => m.gameObject.activeSelf);
	}

	[Fact]
	public void Stamina_CapsAtFull_FullBarWaitsForItsSuperFart_AttackKeyNeedsAFullBar()
	{
		Play();
		GUIStamina bar = gl.guiStamina;
		Engine.Frame();
		// Stamina clamps at 0 when lowered below it.
		bar.ChangeStamina(-0.5f);
		Assert.Equal(0, bar.stamina);
		bar.ChangeStamina(0.6f);
		// SuperFart with a bar that is not full changes nothing, and Right does not attack.
		bar.SuperFart();
		Assert.InRange(bar.stamina, 0.59f, 0.61f);
		Key(Right, 2);
		Assert.IsType<CharacterMoveRunState>(c.FSM.currentState);
		// 0.6 + 0.6 = 1.2 caps at 1 and counts one super fart.
		bar.ChangeStamina(0.6f);
		Assert.True(bar.stamina == 1 && bar.totalFarts == 1 && bar.press.gameObject.activeSelf);
		bar.ChangeStamina(-0.3f);
		// Dipping and refilling the full bar does not count a second fart.
		bar.ChangeStamina(0.6f);
		Assert.True(bar.stamina == 1 && bar.totalFarts == 1);
		Key(Right, 2);
		Assert.IsType<CharacterMoveAttackState>(c.FSM.currentState);
		RunUntil(() => c.FSM.currentState is CharacterMoveRunState, 60);
		// After the attack the bar is empty, so Right does nothing.
		Key(Right, 2);
		Assert.IsType<CharacterMoveRunState>(c.FSM.currentState);

		var player = c.gameObject.AddComponent<PlayerStamina>();
		// PlayerStamina clamps to 0..1: -2 gives 0, and 0.4 + 0.8 = 1.2 gives 1.
		player.addStamina(-2);
		Assert.Equal(0, player.stamina);
		player.addStamina(0.4f);
		player.addStamina(0.8f);
		Assert.Equal(1, player.stamina);
	}

	[Fact]
	public void Death_TriggerKillsOnlyThePlayer_Once_ADeadCharacterLosesNoLives_GameOverASecondLater()
	{
		Play();
		// The death trigger is 1 wide and 6 high at x 20, covering y 0 to 6.
		Put<TriggerDeath>("TriggerDeath", 20, 3, "Untagged", true, 1, 6);
		Put<Rigidbody2D>("Crate", 20, 8); // falls through the trigger
		Engine.Run(30);
		// The falling crate passes through the trigger without ending the run.
		Assert.IsType<CharacterMoveRunState>(c.FSM.currentState);
		RunUntil(() => c.FSM.currentState is CharacterDeathState, 60);
		FSMState<Character> death = c.FSM.currentState;
		// Death makes the body kinematic and spawns one explosion, and the position stays frozen
		// afterwards.
		Assert.True(Body.isKinematic);
		Assert.Equal(1, Count<ExplotionScript>());
		float x = X;
		Engine.Run(2);
		Assert.Equal(x, X);
		// A second loseLife and Die on a dead character change neither lives, state nor
		// explosions.
		c.loseLife();
		c.Die();
		Engine.Frame();
		Assert.Equal(3, c.lifes);
		Assert.Same(death, c.FSM.currentState);
		Assert.Equal(1, Count<ExplotionScript>());
		// Game over comes 55 to 60 frames after death, about one second.
		Assert.InRange(Engine.Run(80, () => gl.FSM.currentState is GameLogicGameOverState), 55, 60); // 1 s after dying
		RunUntil(() => Find<FinalScreen>() != null, 80);
		Assert.Same(death, c.FSM.currentState);
	}

	[Fact]
	public void Lives_LastLifeLostOnAHit_NoMoreLossesOrDeathAfter_GameOver()
	{
		Play();
		// With one life the obstacle hit takes the last one.
		c.lifes = 1;
		Obstacle(30);
		RunUntil(() => c.lifes == 0, 120);
		Assert.IsType<CharacterMoveDamageState>(c.FSM.currentState);
		// Further losses and Die leave lives at 0 and the damage state in place.
		c.loseLife();
		c.Die();
		Assert.Equal(0, c.lifes);
		Assert.IsType<CharacterMoveDamageState>(c.FSM.currentState);
		RunUntil(() => Find<FinalScreen>() != null, 120);
		Assert.IsType<GameLogicGameOverState>(gl.FSM.currentState);
	}
}

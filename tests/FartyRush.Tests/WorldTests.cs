/*
 * Builds small scenes in code on top of level l0 and checks how the runner's world behaves: archer
 * zones, enemies, scripted action sequences, props, the id.net login window, GameCenterScript and
 * the state machine. Go, Box and Prop create tagged objects with colliders and components, and
 * Enemy, Zone, Nave and Rabbit build on Prop. Each test sets up its objects before any frame runs,
 * then advances time with Engine.Frame, Engine.Run or RunUntil. The order of the waits is the
 * order in which the events are expected. ScreenOf, Tap and Click turn world points, window
 * offsets and buttons into mouse and keyboard input. Every Probe state writes to one static log.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The world around the runner: archer zones, enemies, scripted sequences, props, id.net and Game Center.
public class WorldTests : GameTest
{
	// l0 in play mode; the endless modules stay away and the runner meets only what the test builds.
	static GameLogic Play()
	{
		GameLogic gl = LoadInPlayMode();
		GameObject.Find("TriggerActiveModule").SetActive(false);
		return gl;
	}

	static GameObject Go(string name, float x = 0, float y = 0, Transform parent = null, string tag = "Untagged")
	{
		var g = new GameObject(name);
		g.tag = tag;
		// The parent is set before localPosition, so x and y are relative to the parent when there
		// is one and world coordinates when parent is null.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static void Box(GameObject g, float w, float h, bool trigger = false)
	{
		var b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = trigger;
	}

	static T Add<T>(Component c) where T : Component { return c.gameObject.AddComponent<T>(); }

	static T Action<T>(List<GameAction> list, float x = 0, float y = 0) where T : GameAction
	{
		// Each action gets its own object named after its type, placed at x, y, which some actions
		// use as a target point; the list order is the order the zone is given them.
		var a = Go(typeof(T).Name, x, y).AddComponent<T>();
		list.Add(a);
		return a;
	}

	// A zone the runner enters at x, running the actions in order.
	static void Zone(Character ch, float x, List<GameAction> actions, bool lockControls = false)
	{
		// A trigger 1 wide and 20 tall centred at y 5 spans y −5 to 15, so the runner enters it at
		// about x − 0.5 at any height in that band.
		var z = Prop<ActionSequenceTrigger>("Zone", x, 5, 1, 20, true);
		z.actionsTarget = ch.transform;
		z.actions = actions;
		z.lockControls = lockControls;
	}

	static T Enemy<T>(string name, float x, float y, int zone = -1) where T : EnemyBase
	{
		// Tagged "destroyable" with a 2 by 3 solid box; the Rigidbody2D, animator and audio source
		// are added before T.
		var e = Prop<T>(name, x, y, 2, 3, false, "destroyable", typeof(Rigidbody2D), typeof(tk2dSpriteAnimator), typeof(AudioSource));
		e.zoneId = zone;
		// Only a zone id of 0 or more sets this, so the default −1 leaves the enemy unregistered
		// with any zone.
		e.notifyDestroyedObject = zone >= 0;
		e.explotionPrefab = Engine.Prefab("Boom").transform;
		return e;
	}

	static Vector3 ScreenOf(Vector3 p)
	{
		Camera c = Camera.main;
		// h is the offset from the camera to the viewport's top-right corner at the point's depth,
		// so it holds the half-width and half-height of the view there.
		Vector3 o = c.transform.position, h = c.ViewportToWorldPoint(new Vector3(1, 1, p.z - o.z)) - o;
		// Maps −h..+h around the camera onto 0..Screen size: a point at the camera's x and y lands
		// at the screen centre, one at o.x + h.x lands at Screen.width.
		return new Vector3((1 + (p.x - o.x) / h.x) / 2 * Screen.width, (1 + (p.y - o.y) / h.y) / 2 * Screen.height, 0);
	}

	static int Count(string name) { return Engine.SceneObjects().Count(g => g.name == name); }

	// A click on the id.net window, dx and dy from its screen centre in GUI coordinates.
	static void Tap(float dx, float dy)
	{
		// GUI y grows downward while screen y grows upward, so dy is subtracted; the window centre
		// sits 95 pixels left and 3 pixels above the screen centre.
		Input.PressMouse(new Vector3(Screen.width / 2f - 95 + dx, Screen.height / 2f + 3 - dy, 0));
		// A frame after the press and another after the release, so each is seen in a frame of its
		// own.
		Engine.Frame();
		Input.ReleaseMouse();
		Engine.Frame();
	}

	static void Click(Component button)
	{
		Input.Click(button.gameObject);
		Engine.Run(20);
	}

	static IdnetGui.GuiState Window { get { return Find<IdnetGui>().Cfsm.ActiveState; } }

	// Clicks into each field of the login or register page and types over what it holds.
	static void Form(string email, string password, string nickname = "Farty")
	{
		// The register page has an extra nickname field at −45, which pushes the password field
		// down to −5; on the login page the password sits at −45, and the email is at −85 on both.
		bool register = Window is IdnetGui.RegisterState;
		TypeInto(-85, Idnet.User.Current.Email, email);
		if (register) TypeInto(-45, Idnet.User.Current.Nickname, nickname);
		TypeInto(register ? -5 : -45, Find<IdnetGui>().PasswordField, password);
	}

	static void TypeInto(float dy, string old, string text)
	{
		// Tap(100, dy) lands 5 pixels right of the screen centre, inside the field.
		Tap(100, dy);
		// One backspace per character of old clears the field before text is typed, so old must
		// match what the field holds; for old "Farty" five backspaces are sent.
		Input.Type(new string('\b', old.Length) + text);
		Engine.Frame();
	}

	static SavesScreen Saves()
	{
		// Waits at most 60 for the screen to appear, then runs 30 more frames before handing it
		// back.
		RunUntil(() => Find<SavesScreen>(), 60);
		Engine.Run(30);
		return Find<SavesScreen>();
	}

	// A thing of the level: a box of w by h with a sprite of that size, the given components, then T.
	static T Prop<T>(string name, float x, float y, float w, float h, bool trigger = false, string tag = "Untagged", params System.Type[] with) where T : Component
	{
		var g = Go(name, x, y, null, tag);
		Box(g, w, h, trigger);
		// The sprite takes the collider's size, so what is drawn matches what collides.
		g.AddComponent<SpriteRenderer>().size = new Vector2(w, h);
		foreach (System.Type c in with) g.AddComponent(c);
		// T is added after the collider, sprite and extra components, so they already exist when T
		// is added.
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Passes when the points are less than 0.01 apart, and prints both on failure.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual); }

	/// <summary>
	/// GetComponentInChildren also searches the object itself, so enemies whose animator sits on
	/// the root are found too.
	/// </summary>
	static string Clip(Component c) { return c.GetComponentInChildren<tk2dSpriteAnimator>().CurrentClip.name; }

	static Transform ArrowPrefab()
	{
		GameObject arrow = Engine.Prefab("Arrow");
		arrow.AddComponent<Rigidbody2D>();
		// A 1 by 0.2 trigger box, so the arrow passes through what it hits instead of bouncing
		// off.
		Box(arrow, 1, 0.2f, true);
		return Add<ArrowBase>(arrow.transform).transform;
	}

	// An arrow falling onto what it is shot at, as the archer's shot flies.
	static void Shoot(Transform arrow, Component at)
	{
		// Spawns 3 units above the target's position; at 60 units per second downward it covers
		// that in about 0.05 s.
		var a = (Transform)Object.Instantiate(arrow, at.transform.position + new Vector3(0, 3, 0), Quaternion.identity);
		a.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -60);
	}

	static NaveSapo Nave(float x, float y, NaveSapo.States state)
	{
		// The ReySapo is placed 10 units above the nave, with an animator added before the ReySapo
		// component.
		Add<ReySapo>(Go("ReySapo", x, y + 10).AddComponent<tk2dSpriteAnimator>());
		var n = Prop<NaveSapo>("NaveSapo", x, y, 4, 2, true, "Untagged", typeof(Rigidbody2D), typeof(AudioSource));
		n.currentState = state;
		// floorDetectorPos and shootPos both point at the nave's own transform, so detection and
		// drops happen at its centre.
		n.floorDetectorPos = n.shootPos = n.transform;
		n.objectToDrop = Engine.Prefab("Drop").transform;
		return n;
	}

	static Rabit Rabbit(float x, Rabit.States state, Rabit.Direction direction)
	{
		// A 1 by 2 box at y 1.5 rests its bottom at y 0.5.
		var r = Prop<Rabit>("Rabit", x, 1.5f, 1, 2, false, "Untagged", typeof(Rigidbody2D), typeof(tk2dSpriteAnimator));
		r.currentState = state;
		r.direction = direction;
		return r;
	}

	[Fact]
	public void Job13_ArcherMode_AimShootKillCompletesTheZone()
	{
		GameLogic gl = Play();
		Character ch = gl.character;
		Transform t = ch.transform;
		(ch.touchArea = Go("TouchArea", 0, 0, t).transform).localScale = new Vector3(4, 4, 1);
		Add<Collider>(ch.touchArea);
		ch.shootPos = Go("ShootPos", 2.5f, 0, t).transform;
		ch.torsoTiroSprite = Add<MeshRenderer>(t).gameObject;
		ch.trajectoryPointTransform = Engine.Prefab("Dot").transform;
		ch.arrowBasePrefab = ArrowPrefab();
		var actions = new List<GameAction>();
		// The archer setup sits at (28, 8) and owns zone 1; the actions run in list order: start
		// archer mode, check the zone, restart the runner.
		StartArcherModeAction start = Action<StartArcherModeAction>(actions, 28, 8);
		start.zoneId = 1;
		start.cameraZ = -40;
		start.maxCameraZoomOut = -20;
		Action<CheckForAcherZoneCompletionAction>(actions);
		Action<StartCharacterAction>(actions);
		Zone(ch, 15, actions);
		// The only enemy in zone 1, so the zone count starts at 1 and killing it should empty the
		// zone.
		Tomtom tomtom = Enemy<Tomtom>("Tomtom", 40, 1.5f, 1);

		RunUntil(() => gl.FSM.currentState is GameLogicArcherState, 300);
		Engine.Run(60);
		Assert.IsType<CharacterAttackIdleState>(ch.FSM.currentState);
		Assert.Equal(1, gl.GetEnemyCountForZoneId(1));
		// Pressing at the runner's own screen point, then dragging 600 pixels left with UpArrow
		// held, aims the shot.
		Vector3 press = ScreenOf(t.position);
		Input.mousePosition = press;
		Input.PressKey(KeyCode.UpArrow);
		RunUntil(() => ch.FSM.currentState is CharacterAttackAimState, 5);
		Input.mousePosition = press + new Vector3(-600, 0, 0);
		Engine.Run(10);
		Transform[] dots = ch.GetComponent<Trajectory>().Pixels;
		// Seven trajectory dots, the first at the shoot point with z flattened to 0, and no two at
		// the same position.
		Assert.Equal(7, Count("Dot(Clone)"));
		Near(new Vector3(ch.shootPos.position.x, ch.shootPos.position.y, 0), dots[0].position);
		Assert.Equal(7, dots.Select(d => d.position).Distinct().Count());
		Engine.Run(60);
		Assert.InRange(Camera.main.transform.position.z, -60f, -55f); // full draw: the zone's cameraZ plus its maxCameraZoomOut
		Input.ReleaseKey(KeyCode.UpArrow);
		// Releasing UpArrow fires exactly one arrow and clears every dot.
		RunUntil(() => Count("Arrow(Clone)") == 1, 5);
		Assert.Equal(0, Count("Dot(Clone)"));
		RunUntil(() => !tomtom, 120);
		// The kill scores 100 and takes zone 1's count to 0, after which the game logic returns to
		// the runner state.
		Assert.Equal(100, gl.getStat("points"));
		Assert.Equal(0, gl.GetEnemyCountForZoneId(1));
		RunUntil(() => gl.FSM.currentState is GameLogicRunnerState, 10);
		Assert.IsType<CharacterMoveRunState>(ch.FSM.currentState);
	}

	[Fact]
	public void Job14_Enemies_ReachTheirStatesAsArrowsAndTheRunDriveThem()
	{
		GameLogic gl = Play();
		Character ch = gl.character;
		Transform arrow = ArrowPrefab();
		Tomtom tomtom = Enemy<Tomtom>("Tomtom", -4, 1.5f);
		// maximumEnergy 2 means one arrow damages it without killing it, leaving energy 1.
		tomtom.initialState = Tomtom.States.walk;
		tomtom.maximumEnergy = 2;
		Birdy birdy = Enemy<Birdy>("Birdy", -12, 5);
		birdy.startActive = true;
		// Six birds at x −60, −63, … −75 and y 30, each with the default zone −1.
		Birdy[] flock = Enumerable.Range(0, 6).Select(i => Enemy<Birdy>("Flock", -60 - 3 * i, 30)).ToArray();
		Bubble bubble = Enemy<Bubble>("Bubble", -18, 8);
		// Kinematic, so the bubble stays at y 8 and the diamond inside it, a child trigger, stays
		// with it until the bubble goes.
		bubble.GetComponent<Rigidbody2D>().isKinematic = true;
		GameObject diamond = Go("Diamond", 0, 0, bubble.transform);
		Box(diamond, 1, 1, true);
		bubble.objectInsidePrefab = Add<DiamondPowerUp>(diamond.transform).transform;
		Ballon ballon = Enemy<Ballon>("Ballon", -24, 3);
		Murcielago bat = Enemy<Murcielago>("Murcielago", -28, 10);
		bat.initialState = Murcielago.States.fly;
		// No gravity, so its only motion is the −2 horizontal velocity the bat sets.
		bat.GetComponent<Rigidbody2D>().gravityScale = 0;
		// The mushroom and the glotom share x −40, the glotom 3.5 units higher, so the glotom
		// starts on the mushroom.
		var mushroom = Prop<MushroomBase>("Mushroom", -40, 1, 2, 2);
		Glotom glotom = Enemy<Glotom>("Glotom", -40, 4.5f);
		Rabit rabit = Rabbit(-40, Rabit.States.walk, Rabit.Direction.left);
		var rc = Add<RabitController>(rabit);
		rc.rabit = rabit;
		NaveSapo nave = Nave(-10, 20, NaveSapo.States.persuit);
		ReySapo rey = Find<ReySapo>();

		Engine.Run(40);
		Assert.Equal("walk", Clip(tomtom));
		Assert.True(tomtom.transform.position.x < -4.5f, "the tomtom walks left");
		Assert.Equal("sad", Clip(birdy));
		Assert.Contains(flock, f => f.animations.transform.localScale.x > 0); // birds fly either way
		Assert.True(ballon.transform.position.y > 5, "the balloon floats up");
		Assert.Equal("fly", Clip(bat));
		Assert.Equal(-2, bat.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal("glotom_eating", Clip(glotom));
		Assert.True(mushroom.currentEnergy < 1, "the glotom eats the mushroom");
		Assert.Equal(-20, rabit.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal("run", Clip(rabit));
		Assert.IsType<NaveSapoPersuitState>(nave.FSM.currentState);
		Assert.Equal(ch.GetComponent<Rigidbody2D>().velocity.x, nave.GetComponent<Rigidbody2D>().velocity.x);
		Assert.True(nave.transform.position.x > -7, "the nave sapo follows the runner");
		Assert.Equal("idle", Clip(rey));
		rey.SetRieState();
		Assert.Equal("smile", Clip(rey));
		Input.PressKey(KeyCode.UpArrow);
		Engine.Frame();
		// After one frame with UpArrow held, the rabbit controller's finalPos equals the camera's
		// x and y.
		Assert.Equal((Vector2)Camera.main.transform.position, rc.finalPos);

		// One arrow dropped on each of six enemies; the rabbit and the nave are not shot.
		foreach (Component e in new Component[] { tomtom, birdy, bubble, ballon, bat, glotom }) Shoot(arrow, e);
		Tomtom smashed = Enemy<Tomtom>("Tomtom", -70, 30);
		Engine.Frame();
		// A second tomtom, killed by its state alone rather than by an arrow.
		smashed.SetState(Tomtom.States.death); // as the runner's attack kills it
		Engine.Run(10);
		Assert.Equal("damage", Clip(tomtom));
		Assert.Equal("glotom_die", Clip(glotom));
		Assert.False(bat || bubble || ballon);
		// The bubble is gone and its diamond is left behind with no parent.
		Assert.Null(diamond.transform.parent);
		Engine.Run(200);
		// After 200 more frames the damaged tomtom is walking again with one point of energy left.
		Assert.Equal("walk", Clip(tomtom));
		Assert.Equal(1, tomtom.currentEnergy);
		Assert.False(birdy || glotom || smashed);
		Assert.Equal(600, gl.getStat("points")); // the glotom's and the smashed tomtom's 100 once each
		Assert.Equal("idle", Clip(rey));
	}

	[Fact]
	public void Job15_ActionSequence_RunsItsActionsInOrderWithControlsLocked()
	{
		GameLogic gl = Play();
		Character ch = gl.character;
		// The nave starts idle at (30, 20) and the rabbit idle at x 45; the sequence's actions
		// start them later.
		NaveSapo nave = Nave(30, 20, NaveSapo.States.idle);
		Rabit rabit = Rabbit(45, Rabit.States.idle, Rabit.Direction.left);
		GameObject birdy = Engine.Prefab("Birdy");
		birdy.AddComponent<Rigidbody2D>();
		birdy.AddComponent<SpriteRenderer>();
		birdy.AddComponent<tk2dSpriteAnimator>();
		var a = new List<GameAction>();
		// Each step is waited for with a short bound, so an action that starts early, late or out
		// of order fails the test.
		Action<DelayAction>(a).waitingTime = 0.3f;
		var dialog = Action<ShowDialogAction>(a);
		dialog.waitingTime = 0.3f;
		// The dialog's bubble renderer is disabled while the 0.3 s delay runs and enabled once the
		// dialog action starts.
		Renderer bubble = Add<MeshRenderer>(dialog);
		Action<StopCharacterAction>(a);
		// Two animation changes in a row: walk with the default direction, then festejo to the
		// right.
		var turn = Action<DuendeChangeAnimationStateAction>(a);
		turn.changeOnCollide = false;
		turn.stateToChage = DuendeChangeAnimationStateAction.States.walk;
		var duende = Action<DuendeChangeAnimationStateAction>(a);
		duende.changeOnCollide = false;
		duende.stateToChage = DuendeChangeAnimationStateAction.States.festejo;
		duende.direction = DuendeChangeAnimationStateAction.Direction.right;
		var rab = Action<RabitChangeStateAction>(a);
		rab.changeOnCollide = false;
		rab.stateToChage = RabitChangeStateAction.States.walk;
		rab.direction = RabitChangeStateAction.Direction.right;
		// Moves the nave to the action's own position (20, 15) in 0.3 s.
		Action<NaveSapoMoveToAction>(a, 20, 15).time = 0.3f;
		Action<StartReySapoAction>(a);
		Action<NaveSapoDropObjectAction>(a);
		Action<StopReySapoAction>(a);
		var spawn = Action<SpawnEnemyAction>(a, 25, 6);
		// Spawns from a Birdy on a prefab and tags the spawned copy with zone 3.
		spawn.enemyToSpawn = birdy.AddComponent<Birdy>();
		spawn.zoneId = 3;
		var cam = Action<MoveCameraAction>(a, 10, 10);
		// The camera action's own position, z included, is where the camera goes; it takes 0.3 s
		// to get there and stays 0.6 s.
		cam.transform.position = new Vector3(10, 10, -30);
		cam.animationTime = 0.3f;
		cam.stayTime = 0.6f;
		Action<SetCameraToCharacterAction>(a);
		Action<StartCharacterAction>(a);
		Action<EndGameAction>(a);
		// lockControls true turns input off when the zone is entered; the StartCharacterAction
		// near the end turns it back on.
		Zone(ch, 12, a, true);

		RunUntil(() => !gl.inputManager.isActive, 120);
		Assert.False(bubble.enabled);
		RunUntil(() => bubble.enabled, 40);
		// The game logic stays in the runner state while the dialog shows and only goes idle after
		// StopCharacterAction.
		Assert.IsType<GameLogicRunnerState>(gl.FSM.currentState);
		RunUntil(() => gl.FSM.currentState is GameLogicIdleState, 40);
		Assert.False(bubble);
		RunUntil(() => ch.FSM.currentState is CharacterFestejoState, 3);
		Assert.True(ch.anim.transform.localScale.x > 0, "turned left, then right: he faces right");
		RunUntil(() => rabit.currentState == Rabit.States.walk, 3);
		RunUntil(() => nave.FSM.currentState is NaveSapoPersuitState, 40);
		Near(new Vector3(20, 15, 0), nave.transform.position);
		RunUntil(() => Count("Drop(Clone)") == 1, 3);
		RunUntil(() => nave.FSM.currentState is NaveSapoIdleState, 3);
		RunUntil(() => Count("Birdy(Clone)") == 1, 10);
		Assert.Equal(3, Find<Birdy>().zoneId);
		// The camera drops its target while MoveCameraAction runs; 25 frames later it has reached
		// (10, 10, −30).
		RunUntil(() => !gl.gameCamera.target, 5);
		Engine.Run(25);
		Near(new Vector3(10, 10, -30), Camera.main.transform.position);
		RunUntil(() => gl.gameCamera.target == ch.transform, 30);
		RunUntil(() => gl.FSM.currentState is GameLogicRunnerState, 3);
		Assert.True(gl.inputManager.isActive);
		// EndGameAction, the last in the list, completes the level.
		RunUntil(() => gl.FSM.currentState is GameLogicLevelCompleteState, 3);
	}

	[Fact]
	public void Job19_Idnet_SavesScreenRegisterScorePostedLeaderboardLogoutLogin()
	{
		// Stored before the level loads, so the stored value is already there when l0 starts.
		PlayerPrefs.SetString("firstHowToPlay_", "true");
		GameLogic gl = Load("l0");
		SavesScreen saves = Saves();
		Assert.True(saves._notLoggedContainer.gameObject.activeSelf);
		Assert.False(saves._loggedContainer.gameObject.activeSelf);
		Click(saves.closeButton);
		RunUntil(() => !Find<SavesScreen>(), 60);
		// An obstacle at x 25 on the runner's way, so the run that follows Play ends in the final
		// screen.
		Prop<ObstacleBase>("Wall", 25, 1.25f, 2, 2.5f, false, "obstacle");
		Click(Find<PlayButton>());
		RunUntil(() => Find<FinalScreen>(), 600);
		Engine.Run(30);
		RegisterY8Button register = Find<RegisterY8Button>();
		Click(register);
		Assert.IsType<IdnetGui.RegisterState>(Window);
		Form("farty@y8.com", "secret");
		// (125, 40) is the register page's submit button; on success the window closes and the
		// register button hides.
		Tap(125, 40);
		Assert.True(Idnet.User.LoggedIn());
		Assert.IsType<IdnetGui.ClosedState>(Window);
		Assert.False(register.gameObject.activeSelf);
		Click(Find<HighscoreButton>());
		Assert.IsType<IdnetGui.LeaderboardState>(Window);
		// A single leaderboard entry, posted under the nickname, whose score equals both the final
		// screen's score and the stored best distance.
		Highscore best = Idnet.I.Highscores.Single();
		Assert.Equal("Farty", best.Nickname);
		Assert.True(best.Score > 100 && best.Score == FinalScreen.score && best.Score == PlayerPrefs.GetInt("bestMeters"));
		// (123, −140) closes the leaderboard window.
		Tap(123, -140);
		Assert.IsType<IdnetGui.ClosedState>(Window);

		Click(Find<MainMenuButton>());
		saves = Saves();
		Assert.True(saves._loggedContainer.gameObject.activeSelf);
		// The saves screen shows the logged-in nickname in capitals between parentheses.
		Assert.Equal("(FARTY)", saves.userText.text);
		Click(saves.logoutButton);
		Assert.False(Idnet.User.LoggedIn());
		Assert.True(saves._notLoggedContainer.gameObject.activeSelf);
		Click(saves.startIdNetButton);
		Assert.IsType<IdnetGui.LoginState>(Window);
		// The login page keeps the email from the session that was just logged out.
		Assert.Equal("farty@y8.com", Idnet.User.Current.Email);
		// The password field is empty on this page, so no backspaces are needed.
		TypeInto(-45, "", "secret");
		// (125, 0) is the login page's submit button.
		Tap(125, 0);
		Assert.True(Idnet.User.LoggedIn());
		RunUntil(() => Find<GameLogic>().FSM.currentState is GameLogicRunnerState && !Find<SavesScreen>(), 120);
	}

	[Fact]
	public void Idnet_RefusesWrongPasswordUnknownEmailTakenEmailAndShortFields()
	{
		Load("l0");
		// Registers and logs out directly through Idnet.I, so the account exists before the window
		// opens.
		Idnet.I.Register("farty@y8.com", "secret", "Farty", (u, e) => { });
		Idnet.I.Logout(null);
		SavesScreen saves = Saves();
		Click(saves.startIdNetButton);
		IdnetGui gui = Find<IdnetGui>();
		Form("farty@y8.com", "wrong!");
		Tap(125, 0);
		Assert.Equal("Wrong password.. Please try again.", gui.StatusText);
		Form("nobody@y8.com", "secret");
		Tap(125, 0);
		Assert.Equal("No account with this email.. Please try again.", gui.StatusText);
		// A 4-character password on a known email gets the same status text as an unknown email.
		Form("farty@y8.com", "secr");
		Tap(125, 0);
		Assert.Equal("No account with this email.. Please try again.", gui.StatusText);
		// (158, 71) on the login page opens the register page.
		Tap(158, 71);
		Assert.IsType<IdnetGui.RegisterState>(gui.Cfsm.ActiveState);
		string status = gui.StatusText;
		Form("farty@y8.com", "secret", "F");
		Tap(125, 40);
		// A one-letter nickname is refused without any change to the status text.
		Assert.Equal(status, gui.StatusText);
		Form("farty@y8.com", "secret", "Farty2");
		Tap(125, 40);
		Assert.Equal("This email is already registered.. Please try again.", gui.StatusText);
		Assert.False(Idnet.User.LoggedIn());
		// (174, 83) on the register page leads back to login, and (234.8, −164.5) closes the
		// window.
		Tap(174, 83);
		Assert.IsType<IdnetGui.LoginState>(gui.Cfsm.ActiveState);
		Tap(234.8f, -164.5f);
		Assert.IsType<IdnetGui.ClosedState>(gui.Cfsm.ActiveState);
		Assert.False(Idnet.User.LoggedIn());
		// Choosing local play leaves the saves screen for the how-to-play screen.
		Click(saves.startLocalButton);
		RunUntil(() => !Find<SavesScreen>() && Find<HowToPlay>(), 120);
	}

	[Fact]
	public void Job20_GameCenter_TurnsItselfOffOnWakingAndAsksTheSocialService()
	{
		var g = new GameObject("GameCenter");
		GameCenterScript gc = g.AddComponent<GameCenterScript>();
		// Adding the component deactivates its own object at once and makes it the instance.
		Assert.False(g.activeSelf);
		Assert.Same(gc, GameCenterScript.instance);
		gc.debugText = Go("DebugText").AddComponent<GUIText>();
		gc.ReportScore(1200);
		Assert.False(gc.isAuth);
		// With no authenticated player, ReportScore sets isAuth false and writes the failure text.
		Assert.Equal("Authenticate FAIL!", gc.debugText.text);
		gc.debugText.text = "";
		// The text is cleared first, so the assert shows that ShowLeaderboard itself writes the
		// failure text again.
		gc.ShowLeaderboard();
		Assert.Equal("Authenticate FAIL!", gc.debugText.text);
	}

	class Probe : FSMState<string>
	{
		/// <summary>
		/// One log shared by every Probe and ProbeB, reset by each test that uses it.
		/// </summary>
		public static List<string> log;
		public override void Init(string owner, FiniteStateMachine<string> fsm) { base.Init(owner, fsm); log.Add(GetType().Name + ".Init " + owner); }
		public override void Enter() { log.Add(GetType().Name + ".Enter"); }
		public override void Execute() { log.Add(GetType().Name + ".Execute"); }
		public override void Exit() { log.Add(GetType().Name + ".Exit"); }
	}
	/// <summary>
	/// A second type, so the log shows which kind of state each call came from.
	/// </summary>
	class ProbeB : Probe { }

	[Fact]
	public void FiniteStateMachine_ExitsAndDestroysTheOldStateEntersTheNewAndGoesBack()
	{
		var log = Probe.log = new List<string>();
		var fsm = new FiniteStateMachine<string>("owner");
		GameObject owner = Go("Owner");
		Probe a = owner.AddComponent<Probe>(), b = owner.AddComponent<ProbeB>();
		// With no current state, going back and updating add nothing to the log.
		fsm.GoToPreviousState();
		fsm.Update();
		Assert.Empty(log);
		fsm.ChangeState(a);
		fsm.Update();
		// Changing state exits a, then inits and enters b, with no Execute for b because no Update
		// follows.
		fsm.ChangeState(b);
		Assert.Same(b, fsm.currentState);
		fsm.GoToPreviousState();
		// A frame lets Unity finish destroying both old components, so both compare as null.
		Engine.Frame();
		Assert.False(a || b);
		Assert.IsType<Probe>(fsm.currentState);
		// Going back makes a new live Probe, inited and entered, instead of reusing a.
		Assert.True(fsm.currentState, "back in a live state of the previous kind");
		Assert.Equal(new[] { "Probe.Init owner", "Probe.Enter", "Probe.Execute", "Probe.Exit", "ProbeB.Init owner", "ProbeB.Enter", "ProbeB.Exit", "Probe.Init owner", "Probe.Enter" }, log);
	}

	[Fact]
	public void GameLogic_StatsAndEnemyZoneCounts()
	{
		GameLogic gl = Load("l0");
		// An unknown stat reads −1, while a known one that was never added to reads 0.
		Assert.Equal(-1, gl.getStat("unknown"));
		Assert.Equal(0, gl.getStat("diamondsCollected"));
		gl.addToStat("points", 100);
		gl.addToStat("points", 50);
		Assert.Equal(150, gl.getStat("points"));
		// setStat overwrites an existing value and creates a stat that was not there.
		gl.setStat("points", 7);
		gl.setStat("fresh", 3);
		Assert.Equal(7, gl.getStat("points"));
		Assert.Equal(3, gl.getStat("fresh"));

		EnemyBase a = Enemy<EnemyBase>("A", 0, 30, 2), b = Enemy<EnemyBase>("B", 5, 30, 2), c = Enemy<EnemyBase>("C", 10, 30, -1), stranger = Enemy<EnemyBase>("D", 15, 30, -1);
		EnemyBase mute = Prop<EnemyBase>("Mute", 20, 30, 2, 3); // no destroyed sound, so no audio source
		Engine.Frame();
		// The frame has already run before stranger's zone changes, and the count that follows
		// shows it unchanged at 2: only a and b are counted.
		stranger.zoneId = 2;
		Assert.Equal(2, gl.GetEnemyCountForZoneId(2));
		Assert.Equal(0, gl.GetEnemyCountForZoneId(-1));
		Assert.Equal(0, gl.GetEnemyCountForZoneId(9));
		// Removing enemies outside zone 2 leaves zone 2's count at 2.
		gl.RemoveEnemyFromList(stranger);
		gl.RemoveEnemyFromList(c);
		Assert.Equal(2, gl.GetEnemyCountForZoneId(2));
		gl.ObjectDestroyed(a);
		// A second ObjectDestroyed for the same enemy does not lower the count again: 2 goes to 1,
		// not 0.
		gl.ObjectDestroyed(a);
		Assert.Equal(1, gl.GetEnemyCountForZoneId(2));
		// One point of damage kills it, and after a frame its object is gone.
		Assert.True(mute.Damage(1));
		Engine.Frame();
		Assert.False(mute);
	}

	[Fact]
	public void Job24_Props_OnTheRunnersWay()
	{
		GameLogic gl = Play();
		Character ch = gl.character;
		Transform t = ch.transform;
		GameObject crack = Engine.Prefab("Grieta"), spark = Engine.Prefab("Spark"), smoke = Engine.Prefab("Smoke");
		crack.AddComponent<SpriteRenderer>();
		var gp = crack.AddComponent<GrietaPiso>();
		gp.particlePrefab = Add<PatricleBase>(spark.AddComponent<Rigidbody2D>()).transform;
		gp.smokePrefab = smoke.transform;
		smoke.AddComponent<tk2dSpriteAnimator>().playAutomatically = true;
		smoke.AddComponent<HumoCorre>();
		// Landings are given the crack prefab, whose spark and smoke prefabs are wired up just
		// above.
		ch.controller.landedTrigger.grietaTransform = crack.transform;
		var cloud = Prop<Cloud>("Cloud", 0, 10, 4, 2, true);
		// The cloud sits at z 10, behind the play plane, and is expected to move ahead of the
		// runner.
		cloud.transform.position = new Vector3(0, 10, 10);
		var cactus = Prop<CactusVolador>("CactusVolador", 70, 16, 2, 2, false, "Untagged", typeof(Rigidbody2D));
		cactus.GetComponent<Rigidbody2D>().gravityScale = 0;
		Prop<Gum>("Gum", 8, 1, 6, 2, true);
		var cat = Prop<Gato>("Cat", 14, 1.5f, 1, 3, true, "Untagged", typeof(AudioSource));
		cat.anim = Add<tk2dSpriteAnimator>(cat);
		var girl = Prop<NenaPaleta>("Girl", 17, 1.5f, 1, 3, true, "Untagged", typeof(AudioSource));
		girl.anim = Add<tk2dSpriteAnimator>(girl);
		Prop<SuperJumpObject>("SuperJump", 22, 1, 1, 2, true);
		// A 20-wide solid obstacle from x 28 to 48; hitting it swaps in destroyedSprite, hides the
		// cook and scores 100.
		var burrito = Prop<PuestoBurrito>("Burrito", 38, 1, 20, 2, false, "obstacle");
		burrito.anim = Add<tk2dSpriteAnimator>(Go("Cook", 0, 2, burrito.transform).AddComponent<SpriteRenderer>());
		burrito.destroyedSprite = new Sprite();
		Prop<SuperJumpObject>("SuperJump", 55, 1, 1, 2, true);
		// The air platform turns into solid floor and later goes back to a trigger tagged
		// "airplatform".
		var air = Prop<AirPlatform>("airplatform", 72, 6, 24, 1, true, "airplatform");
		Rigidbody2D fb = Prop<Rigidbody2D>("Floating", 88, 6, 8, 1, false, "Untagged", typeof(FloatingPlatform));
		// Floor from x 92 to 112 at y −0.5 to 0; the test expects four sparks, one crack and one
		// smoke from landings on the way.
		Prop<SpriteRenderer>("Vereda(Clone)", 102, -0.25f, 20, 0.5f, false, "floor");
		// The runner loses a life here, going to 2, and the hydrant's water shows.
		var hydrant = Prop<Hidrante>("Hydrant", 125, 1.25f, 2, 2.5f, true, "obstacle");
		hydrant.anim = Add<tk2dSpriteAnimator>(Go("Water", 0, 2, hydrant.transform).AddComponent<SpriteRenderer>());
		var candy = Prop<CandyBall>("CandyBall", 150, 1, 2, 2, false, "Untagged", typeof(Rigidbody2D));
		candy.explotionPos = candy.transform;
		candy.particles = new List<PatricleBase>();
		for (int i = 0; i < 2; i++)
		{
			GameObject piece = Go("Piece", 0, 0, candy.transform);
			piece.AddComponent<Rigidbody2D>();
			piece.SetActive(false);
			candy.particles.Add(piece.AddComponent<PatricleBase>());
			// Each piece starts inactive under the candy ball and knows it as its owner.
			candy.particles[i].owner = candy.transform;
		}

		RunUntil(() => t.position.x > 8, 200);
		Assert.True(ch.controller.onGump);
		RunUntil(() => t.position.x > 20, 200);
		Assert.False(ch.controller.onGump);
		Assert.Equal("asustado", Clip(cat));
		Assert.Equal("llora", Clip(girl));
		RunUntil(() => t.position.y > 6, 30);
		RunUntil(() => t.position.x > 50, 200);
		Assert.Same(burrito.destroyedSprite, burrito.spriteRenderer.sprite);
		Assert.False(burrito.anim.GetComponent<Renderer>().enabled);
		Assert.True(gl.fartyDestroyMessage.gameObject.activeSelf);
		Assert.Equal(100, gl.levelScore);
		RunUntil(() => air.tag == "floor" && !air.GetComponent<Collider2D>().isTrigger, 100);
		RunUntil(() => fb.velocity.y == -2, 100);
		Assert.True(air.tag == "airplatform" && air.GetComponent<Collider2D>().isTrigger, "the air platform lets go");
		RunUntil(() => Count("Spark(Clone)") == 4, 100);
		Assert.Equal(1, Count("Grieta(Clone)"));
		Assert.Equal(1, Count("Smoke(Clone)"));
		Assert.True(cloud.transform.position.x > 30, "the cloud wraps ahead");
		Assert.True(cactus.transform.position.x < 69, "the flying cactus flies at the runner");
		RunUntil(() => ch.lifes == 2, 100);
		Assert.True(hydrant.anim.enabled && hydrant.anim.GetComponent<Renderer>().enabled);
		RunUntil(() => !candy.GetComponent<Renderer>().enabled, 200);
		// When the candy ball hides, its pieces are active and detached; 130 frames later they are
		// back under it and inactive.
		Assert.True(candy.particles.All(p => p.gameObject.activeSelf && !p.transform.parent));
		Engine.Run(130);
		Assert.True(candy.particles.All(p => !p.gameObject.activeSelf && p.transform.parent == candy.transform));
		Assert.Equal(0, Count("Spark(Clone)") + Count("Smoke(Clone)"));
	}

	[Fact]
	public void Job24_Props_AroundTheStandingCharacter()
	{
		// Set before the level loads, so the backgrounds start in day mode.
		Background.isDay = true;
		Character ch = Load("l0").character;
		var water = Go("Water").AddComponent<MeshRenderer>();
		water.materials = new[] { new Material(), new Material() };
		Add<Water>(water);
		var sky = new Background[2];
		for (int i = 0; i < 2; i++) (sky[i] = Go("Background").AddComponent<Background>()).guiTex = sky[i].gameObject.AddComponent<GUITexture>();
		var sort = Go("Sparks").AddComponent<MeshRenderer>();
		Add<ParticleSystem>(sort);
		Add<ParticlesSortLayer>(sort).sortLayer = "FrontLayer";
		var lamp = Prop<Farol>("Lamp", -70, 3, 1, 6, true);
		var spiky = Prop<SpikyBall>("SpikyBall", 30, 15, 1, 1, false, "Untagged", typeof(Rigidbody2D), typeof(AudioSource));
		var heavy = Prop<HeavyBlock>("HeavyBlock", -20, 10, 3, 3, false, "Untagged", typeof(Rigidbody2D));
		// Top and Bottom lie 6 apart, so the block moves from y 10 down to 4 and back.
		heavy.destinations = new List<Transform> { Go("Top", 0, 0, heavy.transform).transform, Go("Bottom", 0, -6, heavy.transform).transform };
		var platform = Prop<MobilePlatform>("MobilePlatform", 0, -1, 4, 1, false, "Untagged", typeof(Rigidbody2D));
		platform.destinations = new List<Transform> { Go("From", 0, 0, platform.transform).transform, Go("To", 0, 6, platform.transform).transform };
		GameObject wrap = Go("WrapperBubble", 0, 3, platform.transform);
		Box(wrap, 2, 2, true);
		// The bubble tells the platform when the character reaches it; the character then rides as
		// the platform's child, stopped, and the bubble is destroyed.
		wrap.AddComponent<WrapperBubble>().notifyToGameObject = platform.transform;

		RunUntil(() => ch.transform.parent == platform.transform, 10);
		Engine.Frame();
		Assert.False(wrap);
		Assert.Equal(Basic2DGameObjectController.STOPPED, ch.controller.direction);
		RunUntil(() => platform.transform.position.y > 4.9f, 60);
		Assert.True(ch.transform.position.y > 6, "the platform carries the wrapped character up");
		RunUntil(() => heavy.transform.position.y < 4.01f, 120);
		RunUntil(() => heavy.transform.position.y > 9.99f, 120);
		Assert.True(spiky.GetComponent<Rigidbody2D>().isKinematic && spiky.transform.position.y < 1, "the spiky ball lands and sticks");
		Assert.True(lamp.GetComponent<Renderer>().isVisible);
		// The lamp starts at x −70 and moves only in steps of 30.
		Assert.Equal(0, (lamp.transform.position.x + 70) % 30);
		// The two water materials scroll at 0.3 units a second, in opposite directions.
		Assert.Equal(Time.time * 0.3f, water.materials[0].textureOffsets["_MainTex"].x);
		Assert.Equal(-Time.time * 0.3f, water.materials[1].textureOffsets["_MainTex"].x);
		Assert.Equal((Color)new Color32(40, 59, 77, 255), sky[0].guiTex.color);
		// The second background's colour is one of entries 1 to 5 of its colour list.
		Assert.Contains(sky[1].colorList.GetRange(1, 5), c => ((Color)c).Equals(sky[1].guiTex.color));
		Assert.Equal("FrontLayer", sort.sortingLayerName);
	}
}

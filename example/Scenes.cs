// The game's scenes, built in code as the scene files would set them up: "l0" (the endless run, in menu mode) and "bonus".
// Art and sound are blank placeholders. Prefabs are objects outside the scene that Instantiate clones.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// One 64 by 64 texture shared by every GUITexture and texture field set below, so every screen
	/// and HUD part shows the same image.
	/// </summary>
	static readonly Texture2D Tex = new Texture2D(64, 64);
	/// <summary>
	/// Common sets this to the Explotion prefab and Obstacle reads it, so L0 builds its modules
	/// only after Common has run.
	/// </summary>
	static Transform explosion;

	/// <summary>
	/// Must run before Engine.LoadScene, which then calls Load with the scene name.
	/// </summary>
	public static void Register() { Engine.SetSceneLoader(Load); }

	static void Load(string name)
	{
		// Only "l0" and "bonus" build anything; any other name logs a line and builds nothing.
		if (name == "l0") L0();
		else if (name == "bonus") Bonus();
		else Debug.Log("Scene \"" + name + "\" is not in this build.");
	}

	// ---- small builders ----

	static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0, bool active = true, string tag = "Untagged")
	{
		// The position is set as localPosition after parenting, so x and y are offsets from the
		// parent, or world coordinates when parent is null; activity is set last.
		var g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Bare transforms serve as markers for positions and limits, such as ModuleInitPos and
	/// EndLimit.
	/// </summary>
	static Transform T(string name, Transform parent = null, float x = 0, float y = 0, bool active = true) { return Go(name, parent, x, y, active).transform; }

	static BoxCollider2D Box(GameObject g, float w, float h, bool trigger = false)
	{
		// The size is in the object's own units, and the collider is solid unless trigger is
		// passed.
		var b = g.AddComponent<BoxCollider2D>();
		b.size = new Vector2(w, h);
		b.isTrigger = trigger;
		return b;
	}

	static AudioClip Clip(string name) { return new AudioClip(name, 1f); }

	static List<AudioClip> Clips(string name, int n)
	{
		var l = new List<AudioClip>();
		// Each clip name gets its index appended, so Clips("step", 4) gives step0 to step3.
		for (int i = 0; i < n; i++) l.Add(Clip(name + i));
		return l;
	}

	// Every AudioClip field of a script gets a blank clip named after the field.
	static void Sounds(object o)
	{
		// GetFields returns only public fields, and the type must be exactly AudioClip, so clip
		// arrays and lists are left alone and filled separately with Clips; clips already set are
		// kept.
		foreach (FieldInfo f in o.GetType().GetFields())
			if (f.FieldType == typeof(AudioClip) && f.GetValue(o) == null) f.SetValue(o, Clip(f.Name));
	}

	static GUITexture Gt(Transform parent, string name, bool active = true)
	{
		var t = Go(name, parent, 0, 0, active).AddComponent<GUITexture>();
		t.texture = Tex;
		return t;
	}

	static GUITexture[] Kids(Transform parent, string name, int n, bool active = true)
	{
		var a = new GUITexture[n];
		// Children are named with their index, e.g. Bonus0 to Bonus5, and each gets the active
		// flag given.
		for (int i = 0; i < n; i++) a[i] = Gt(parent, name + i, active);
		return a;
	}

	static GUIText Txt(Transform parent, string name) { return Go(name, parent).AddComponent<GUIText>(); }

	static T Btn<T>(Transform parent, string name) where T : ButtonBase
	{
		// Each button carries the shared texture and an AudioSource holding a click clip, and the
		// button script is added last.
		var g = Gt(parent, name).gameObject;
		g.AddComponent<AudioSource>().clip = Clip("click");
		return g.AddComponent<T>();
	}

	/// <summary>
	/// Builds a SponsorLink button and sets its link type.
	/// </summary>
	static void Link(Transform parent, string name, SponsorLink.LinkType type) { Btn<SponsorLink>(parent, name).currentLinkType = type; }

	static void Stores(Transform parent)
	{
		Link(parent, "AppStore", SponsorLink.LinkType.applestore);
		Link(parent, "GooglePlay", SponsorLink.LinkType.googleplay);
	}

	// An animator; the named clips loop, any other clip it is asked for plays once.
	static tk2dSpriteAnimator Anim(GameObject g, params string[] loops)
	{
		var a = g.AddComponent<tk2dSpriteAnimator>();
		foreach (string n in loops) a.Library.Add(new tk2dSpriteAnimationClip { name = n, loop = true });
		return a;
	}

	static T Msg<T>(string name, float x, float y) where T : Component
	{
		// A message starts inactive at the scene root with the shared texture; since it has no
		// parent, x and y are its world position.
		var g = Go(name, null, x, y, false);
		g.AddComponent<GUITexture>().texture = Tex;
		return g.AddComponent<T>();
	}

	static T Words<T>(string name, string text, bool active = false) where T : Component
	{
		// A text message is a TextMesh with a MeshRenderer, inactive unless active is passed, as
		// it is for ExtraMeters.
		var g = Go(name, null, 0, 0, active);
		g.AddComponent<MeshRenderer>();
		g.AddComponent<TextMesh>().text = text;
		return g.AddComponent<T>();
	}

	// ---- scenes ----

	static void L0()
	{
		// Common comes first: it makes the explosion prefab the obstacles use and the camera whose
		// triggers the manager takes. Here its floor spans x -10060 to 110060, with its top at y
		// 0.
		GameLogic gl = Common(false);
		gl.startRunnerState = false;
		gl.trashBall = Go("TrashBall", null, -40, 3, false).AddComponent<TrashBall>();
		gl.trashBall.gameObject.AddComponent<SpriteRenderer>();

		var mm = Go("MainGameModuleManager");
		var prov = mm.AddComponent<EndlessGameModuleProvider>();
		// Nine lists, one for each kind a, b or c with digit 0 to 2, each holding four inactive
		// modules, for 36 modules in all.
		prov.modules_A_D0 = Modules("a0"); prov.modules_A_D1 = Modules("a1"); prov.modules_A_D2 = Modules("a2");
		prov.modules_B_D0 = Modules("b0"); prov.modules_B_D1 = Modules("b1"); prov.modules_B_D2 = Modules("b2");
		prov.modules_C_D0 = Modules("c0"); prov.modules_C_D1 = Modules("c1"); prov.modules_C_D2 = Modules("c2");
		var drop = mm.AddComponent<EnlessGameDropper>();
		drop.moduleProvider = prov;
		// The configuration and the manager point to the same dropper, which holds the provider.
		mm.AddComponent<EnlessGameDropperConfiguration>().gameDropper = drop;
		var man = gl.moduleManager = mm.AddComponent<EndlessGameModuleManager>();
		man.dropper = drop;
		// The module start marker sits at x 60, one module length from the origin.
		man.moduleInitPos = T("ModuleInitPos", null, 60);
		// Camera.main finds the DefaultCamera tagged MainCamera in Common; the manager takes that
		// camera's two trigger transforms as its limits.
		GameCamera cam = Camera.main.GetComponent<GameCamera>();
		man.leftLimitTrigger = cam.leftTrigger;
		man.rightLimitTrigger = cam.rightTrigger;
		// Six meter thresholds in increasing order.
		man.difficultMeters = new List<float> { 400, 900, 1500, 2200, 3000, 4000 };

		var start = Go("TriggerActiveModule", null, 10, 5);
		// A trigger 1 wide and 20 tall at x 10, y 5 covers y from -5 to 15, so a character moving
		// right from x 0 passes through it.
		Box(start, 1, 20, true);
		start.AddComponent<TriggerActiveModule>().gameModuleManager = man;
	}

	static void Bonus()
	{
		// In this scene the common floor spans x -60 to 50, with its top at y 0.
		GameLogic gl = Common(true);
		gl.isBonus = true;

		Box(Go("Ground", null, 550, -1.6f, true, "floor"), 1000, 1); // below the target: landing off it is a landing elsewhere
		// The target spans x 50 to 70 with its top at y 0, level with the common floor that ends
		// at x 50. The Ground spans x 50 to 1050 with its top at y -1.1.
		var lt = Go("landingTarget", null, 60, -0.5f, true, "floor");
		Box(lt, 20, 1);
		var target = lt.AddComponent<LandingTarget>();
		target.gameLogic = gl;

		var b = Go("ChemicalBath", null, 62, 3);
		Transform bt = b.transform;
		// The bath's trigger covers x 60 to 64 and y 0 to 6, inside the target's span.
		Box(b, 4, 6, true);
		b.AddComponent<AudioSource>().clip = Clip("door");
		var bath = b.AddComponent<ChemicalBath>();
		bath.doorAnim = Anim(Go("Door", bt));
		// Explotion and Brake start inactive, while Door, Back and Front are active.
		bath.explotion = Go("Explotion", bt, 0, 0, false);
		bath.backSprite = Go("Back", bt);
		bath.frontSprite = Go("Front", bt);
		bath.brakeSprite = Go("Brake", bt, 0, 0, false);
		bath.targetLanding = target;
		bath.characterLockPos = T("CharacterLockPos", bt);

		// The power bar starts inactive, while its Mark child is active. Program waits for its
		// readyToShoot before pressing Up.
		var pb = Go("PowerBar", null, -0.2f, 0.5f, false);
		pb.AddComponent<GUITexture>().texture = Tex;
		GUITexture mark = Gt(pb.transform, "Mark");
		gl.powerBar = pb.AddComponent<PowerBar>();
		gl.powerBar.mark = mark;
	}

	// What both scenes hold: camera, floor, character, GameLogic with its HUD, messages and prefabs, and id.net.
	static GameLogic Common(bool bonus)
	{
		// The MainCamera tag lets Camera.main return it; it sits 8 units up and 30 in front of the
		// z = 0 plane where the scene is built.
		var cg = Go("DefaultCamera", null, 0, 0, true, "MainCamera");
		cg.transform.position = new Vector3(0, 8, -30);
		cg.AddComponent<Camera>();
		var cam = cg.AddComponent<GameCamera>();
		cam.leftTrigger = T("CameraLeftTrigger");
		cam.rightTrigger = T("CameraRightTrigger");
		cam.cameraXOffset = 0.2f;
		cam.downLimitY = 8;

		// the floor; built before the modules' floors, it is met first at their seams
		Box(Go("Floor", null, bonus ? -5 : 50000, -0.5f, true, "floor"), bonus ? 110 : 100120, 1);

		// The explosion prefab is kept in the static field for the obstacles and given to the
		// character below.
		var ex = Engine.Prefab("Explotion");
		ex.AddComponent<ExplotionScript>().ani = Anim(ex);
		explosion = ex.transform;

		// the character
		var ch = Go("Character", null, 0, 1.5f, true, "Player");
		Transform t = ch.transform;
		// The camera follows the character from the start.
		cam.target = t;
		ch.AddComponent<Rigidbody2D>();
		// A 2 by 3 box centred at y 1.5 puts the character's feet at y 0, the top of the floor.
		Box(ch, 2, 3);
		var c = ch.AddComponent<Character>();
		var ctl = ch.AddComponent<Basic2DGameObjectController>();
		ctl.audioSteps = Clips("step", 4).ToArray();
		ctl.audioStepsGum = Clips("gum", 2).ToArray();
		// Fills the character's single AudioClip fields; its clip lists are set on the next lines.
		Sounds(c);
		c.eatSounds = Clips("eat", 3);
		c.duendeJumpSounds = Clips("jump", 4);
		c.fartsList = Clips("fart", 6);
		var landed = Go("LandedTrigger", t, 0, -1.4f);
		// A local y of -1.4 and a height of 0.2 place this trigger from y 0 to 0.2 at the start,
		// at the character's feet.
		Box(landed, 1, 0.2f, true);
		landed.AddComponent<CharacterIsLandedDetector>();
		var hit = Go("HitDetector", t, 0.3f, 0.5f);
		Box(hit, 2, 1.6f, true);
		hit.AddComponent<CharacterHitDetector>().character = c;
		var head = Go("HeadCollider", t, 0, 1.8f);
		Box(head, 1.4f, 0.8f, true);
		head.AddComponent<HeadCollider>().character = c;
		var body = Go("AnimationContent", t);
		body.AddComponent<MeshRenderer>();
		// Only these twelve clips loop.
		c.anim = Anim(body, "run", "run_slow", "jump", "falling", "farty", "idle", "powerup", "propulsado", "paracaidas", "bath", "hitbirds", "festejo2");
		c.animationContent = body.transform;
		c.eatAnim = Anim(Go("EatAnim", t, 1, 0.5f, false));
		c.smokeRunInitPos = T("SmokeRunPos", t, -1, -1.4f);
		var par = Go("Parachute", t, 0, 3, false);
		c.parachute = par.AddComponent<Parachute>();
		c.parachute.anim = Anim(par, "open");
		c.fireAnim = T("Fire", t, 0, 0, false);
		// Unlike the prefabs made with Engine.Prefab, Pow is an inactive object in the scene.
		c.powPrefab = T("Pow", null, 0, 0, false);
		c.particleSystem = Go("FartParticles", t, -1, -1).AddComponent<ParticleSystem>();
		c.particleSystemSmoke = Go("SmokeParticles", t, -1, -1).AddComponent<ParticleSystem>();
		c.explotionPrefab = explosion;
		var smoke = Engine.Prefab("SmokeRun");
		Anim(smoke).playAutomatically = true;
		smoke.AddComponent<HumoCorre>();
		c.smokeRunPrefab = smoke.transform;

		var bm = Go("BonusMessage", null, 0.5f, 0.6f);
		bm.AddComponent<AudioSource>();
		// Six children: the first five become bonus0 to bonus4 and the last becomes the reached
		// message.
		GUITexture[] bk = Kids(bm.transform, "Bonus", 6);
		var bonusMessage = c.bonusMessage = bm.AddComponent<BonusMessage>();
		bonusMessage.bonus0 = bk[0].transform; bonusMessage.bonus1 = bk[1].transform; bonusMessage.bonus2 = bk[2].transform;
		bonusMessage.bonus3 = bk[3].transform; bonusMessage.bonus4 = bk[4].transform; bonusMessage.reachedMessage = bk[5].transform;
		Sounds(bonusMessage);
		var chili = Go("ChiliMessage", null, 0.5f, 0.6f);
		c.chiliMessage = chili.AddComponent<ChiliMessage>();
		c.chiliMessage.chilliMessage = Gt(chili.transform, "Chili").transform;
		// ExtraMeters is the one text message built active, showing "0"; its textMesh field is set
		// by hand.
		c.extraMetersGUI = Words<ExtraMeters>("ExtraMeters", "0", true);
		c.extraMetersGUI.textMesh = c.extraMetersGUI.GetComponent<TextMesh>();

		// GameLogic
		var glg = Go("GameLogic");
		glg.AddComponent<AudioSource>();
		Sounds(glg.AddComponent<MusicController>());
		var combo = glg.AddComponent<ComboDetector>();
		combo.character = c;
		// Four combo messages, for counts 2 to 5, all follow the character's x.
		combo.comboMessage2 = Combo(2, t); combo.comboMessage3 = Combo(3, t); combo.comboMessage4 = Combo(4, t); combo.comboMessage5 = Combo(5, t);
		var events = glg.AddComponent<GameEventsSystem>();
		var gl = glg.AddComponent<GameLogic>();
		Sounds(gl);
		// GameLogic and the events system are wired to each other.
		events.gameLogic = gl;
		gl.gameEventsSystem = events;
		c.extraMetersGUI.gameLogic = gl;

		// HUD
		var sg = Go("GUIScore", null, 0, 1, false);
		var st = sg.AddComponent<GUIText>();
		// The score text and its scaler share this inactive object.
		sg.AddComponent<GUITextScaler>().guiText = st;
		gl.guiScore = sg.AddComponent<GUIScore>();
		var sb = Go("GUIStamina", null, 0, 0, false);
		sb.AddComponent<AudioSource>().clip = Clip("staminaFull");
		var gs = gl.guiStamina = sb.AddComponent<GUIStamina>();
		gs.stamina = 0; // the bar starts empty: ChangeStamina leaves a full bar as it is
		gs.press = Gt(sb.transform, "Press");
		// All four bar textures are the shared one.
		gs.barTexture = gs.baseTexture = gs.barLightTexture = gs.smokeTexture = Tex;
		var heart = Engine.Prefab("Heart");
		heart.AddComponent<GUITexture>().texture = Tex;
		Go("GUIHearths").AddComponent<GUIHearths>().heartPrefab = heart.transform;

		// messages
		gl.messageFaster = Msg<MessageFaster>("MessageFaster", 1.5f, 0.7f);
		// Every message is an inactive root object; GameLogic holds some as components and some as
		// GameObjects.
		gl.letsRushMessage = Msg<LetsRushMessage>("LetsRushMessage", 0.5f, 1.2f).gameObject;
		gl.bonusReachedMessage = Msg<BonusReachedMessage>("BonusReachedMessage", 0.5f, 1.2f).gameObject;
		gl.objectiveCompleteMessage = Msg<ObjectiveCompleteMessage>("ObjectiveCompleteMessage", 0, -0.1f);
		gl.objectiveCompleteMessage.textMessage = gl.objectiveCompleteMessage.gameObject.AddComponent<GUIText>();
		gl.fartyDestroyMessage = Words<FartyDestroyMessage>("FartyDestroyMessage", "FARTY DESTROY!");
		gl.fartyDestroyMessage.followXTranform = t;

		// prefabs
		var pm = Engine.Prefab("PointsMessage");
		pm.AddComponent<MeshRenderer>();
		pm.AddComponent<PointsMessage>().textMesh = pm.AddComponent<TextMesh>();
		gl.pointMessagePrefabs = pm.transform;
		// HowTo is built before Menu, which takes it as the help prefab.
		gl.howToPlayPrefab = HowTo();
		gl.mainMenuPrefabs = Menu(gl.howToPlayPrefab, About());
		gl.finalScreenPrefab = Final();
		gl.levelCompleteMessagePrefab = LevelComplete();
		gl.saveOptionsPrefab = Saves();

		// id.net
		var ig = Go("IdnetGui").AddComponent<IdnetGui>();
		// The id.net GUI gets an empty skin, font and styles, and the shared texture for every
		// image.
		ig.Skin = new GUISkin();
		ig.Font = ig.Gamefont = new Font();
		ig.CloseButtonTexture = Tex;
		ig.CompanyLogo = ig.GameBg = ig.LoadingImage = ig.GameClose = ig.stripe = ig.GreenButtonBG = ig.RedButtonBG = Tex;
		ig.loginButStyle = new GUIStyle(); ig.linkStyle = new GUIStyle(); ig.responseStyle = new GUIStyle(); ig.leaderboardeStyle = new GUIStyle();
		// IDNetFartyRush is added after IdnetGui; on a later load its Awake keeps the first
		// instance and destroys the new one.
		Go("IDNetFartyRush").AddComponent<IDNetFartyRush>();
		return gl;
	}

	static ComboMessage Combo(int n, Transform follow)
	{
		// For n = 2 the message is named ComboMessage2 and shows "COMBO X2", and so on.
		var m = Words<ComboMessage>("ComboMessage" + n, "COMBO X" + n);
		m.followXTranform = follow;
		return m;
	}

	// ---- the endless level's modules: each 60 long with its own floor, diamonds, and by kind obstacles, a chili and a balloon ----

	static List<GameModule> Modules(string kind)
	{
		var l = new List<GameModule>();
		// Four modules per kind, numbered 0 to 3, e.g. Module_b2_0 to Module_b2_3.
		for (int n = 0; n < 4; n++) l.Add(Module(kind, n));
		return l;
	}

	static GameModule Module(string kind, int n)
	{
		const float L = 60;
		// The digit after the letter is the difficulty: "c2" gives d = 2.
		int d = kind[1] - '0';
		Transform t = T("Module_" + kind + "_" + n, null, 0, 0, false);
		// Each module's floor spans local x 0 to 60, with its top at y 0.
		Box(Go("Floor", t, L / 2, -0.5f, true, "floor"), L, 1);
		// Five low diamonds run from x 6 to 18 in steps of 3, then three high ones sit at 33, 36
		// and 39.
		for (int i = 0; i < 5; i++) Item(t, "Diamond", 6 + 3 * i, 1.5f).AddComponent<DiamondPowerUp>();
		for (int i = 0; i < 3; i++) Item(t, "Diamond", 33 + 3 * i, 6.5f).AddComponent<DiamondPowerUp>();
		// Every b module and every difficulty above 0 gets an obstacle at 36, so only a0 and c0
		// have none; difficulty 2 adds a second one at 52.
		if (kind[0] == 'b' || d > 0) Obstacle(t, 36);
		if (d == 2) Obstacle(t, 52);
		// Only a modules get an energy pickup, at x 45.
		if (kind[0] == 'a')
		{
			GameObject e = Item(t, "Energy", 45, 1.5f);
			Anim(e);
			e.AddComponent<EnergyPowerUp>();
		}
		// c modules add a chili at 26 and a 1.5 by 2 balloon at x 48, y 6, whose body has no
		// gravity.
		if (kind[0] == 'c')
		{
			Item(t, "Chili", 26, 1.5f).AddComponent<PicantePowerUp>().consumeAudioClip = Clip("chili");
			GameObject b = Item(t, "Balloon", 48, 6, 1.5f, 2);
			b.AddComponent<Rigidbody2D>().gravityScale = 0;
			b.AddComponent<AudioSource>();
			b.AddComponent<Bloon>().anim = Anim(b);
		}
		// GameModule is added once the children exist; EndLimit marks the far end at x 60.
		var m = t.gameObject.AddComponent<GameModule>();
		m.EndLimit = T("EndLimit", t, L);
		return m;
	}

	static GameObject Item(Transform parent, string name, float x, float y, float w = 1, float h = 1, bool trigger = true, string tag = "Untagged")
	{
		// Items are triggers unless told otherwise; obstacles pass false.
		var g = Go(name, parent, x, y, true, tag);
		Box(g, w, h, trigger);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static void Obstacle(Transform parent, float x)
	{
		// A solid 2 by 2.5 box centred at y 1.25 stands on the floor top at y 0; the obstacle's
		// own transform is its explotionPos.
		GameObject g = Item(parent, "Obstacle", x, 1.25f, 2, 2.5f, false, "obstacle");
		var o = g.AddComponent<ObstacleBase>();
		o.explotionPrefab = explosion;
		o.explotionPos = g.transform;
		o.initSprite = new Sprite();
		o.destroyedSprite = new Sprite();
		Sounds(o);
	}

	// ---- screens (prefabs) ----

	static Transform Menu(Transform howTo, Transform about)
	{
		Transform mt = Engine.Prefab("MainMenu").transform;
		var ms = mt.gameObject.AddComponent<MainMenuScreen>();
		ms.sponsorLinks = T("SponsorLinks", mt);
		Link(ms.sponsorLinks, "Y8Logo", SponsorLink.LinkType.y8menu);
		Link(ms.sponsorLinks, "IdnetLogo", SponsorLink.LinkType.idnet);
		Stores(ms.storeButtonsTransform = T("StoreButtons", mt));
		Gt(mt, "FollowUs").gameObject.AddComponent<FollowUs>();
		ms.bgTransparent = Gt(mt, "BgTransparent");
		ms.moreGameButton = Btn<MoreGamesButton>(mt, "MoreGamesButton");
		var play = Btn<PlayButton>(mt, "PlayButton");
		play.mainMenuScreen = ms;
		var help = Btn<InstructionsButton>(mt, "InstructionsButton");
		help.mainMenu = ms;
		help.helpPrefab = howTo;
		var about_ = Btn<AboutButton>(mt, "AboutButton");
		about_.mainMenu = ms;
		about_.aboutPrefab = about;
		// The buttons list holds play, help, about, sound and highscore; the more-games button and
		// the sponsor and store links stay outside it.
		ms.buttons = new List<ButtonBase> { play, help, about_, Btn<SoundButton>(mt, "SoundButton"), Btn<HighscoreButton>(mt, "HighscoreButton") };
		return mt;
	}

	static Transform HowTo()
	{
		Transform ht = Engine.Prefab("HowToPlay").transform;
		var h = ht.gameObject.AddComponent<HowToPlay>();
		h.bgTransparent = Gt(ht, "BgTransparent");
		h.closeButton = Btn<CloseInstructionButton>(ht, "CloseButton");
		// The close button is both a field and the only entry added to buttons; the PC and mobile
		// pictures start inactive.
		h.buttons.Add(h.closeButton);
		h.howToPlayPc = Gt(ht, "HowToPlayPc", false).gameObject;
		h.howToPlayMobile = Gt(ht, "HowToPlayMobile", false).gameObject;
		return ht;
	}

	static Transform About()
	{
		Transform at = Engine.Prefab("About").transform;
		var a = at.gameObject.AddComponent<AboutScreen>();
		a.bgTransparent = Gt(at, "BgTransparent");
		a.closeButton = Btn<CloseAboutButton>(at, "CloseButton");
		a.buttons.Add(a.closeButton);
		return at;
	}

	static Transform Final()
	{
		Transform ft = Engine.Prefab("FinalScreen").transform;
		var f = ft.gameObject.AddComponent<FinalScreen>();
		f.bgTransparent = Gt(ft, "BgTransparent");
		// NewBest and the five result images start inactive; the buttons list holds six buttons.
		f.newBestTexture = Gt(ft, "NewBest", false);
		f.scoreText = Txt(ft, "ScoreText");
		f.bestScoreText = Txt(ft, "BestScoreText");
		var rg = Go("ResultMessage", ft);
		var r = f.resultMessage = rg.AddComponent<ResultMessage>();
		r.guiTextResult = rg.AddComponent<GUIText>();
		GUITexture[] k = Kids(rg.transform, "Result", 5, false);
		r.resultImageGO_0 = k[0].gameObject; r.resultImageGO_1 = k[1].gameObject; r.resultImageGO_2 = k[2].gameObject;
		r.resultImageGO_3 = k[3].gameObject; r.resultImageGO_4 = k[4].gameObject;
		Link(f.sponsorLogos = T("SponsorLogos", ft), "Y8Logo", SponsorLink.LinkType.y8menu);
		Stores(f.storesLogos = T("StoresLogos", ft));
		f.buttons = new List<ButtonBase> { Btn<PlayAgainButton>(ft, "PlayAgainButton"), Btn<MainMenuButton>(ft, "MainMenuButton"),
			Btn<ShareTwitter>(ft, "ShareTwitter"), Btn<ShareFacebook>(ft, "ShareFacebook"), Btn<RegisterY8Button>(ft, "RegisterButton"),
			Btn<HighscoreButton>(ft, "HighscoreButton") };
		return ft;
	}

	static Transform LevelComplete()
	{
		Transform lt = Engine.Prefab("LevelComplete").transform;
		lt.gameObject.AddComponent<AudioSource>();
		var l = lt.gameObject.AddComponent<LevelCompleteScreen>();
		l.bgTransparent = Gt(lt, "BgTransparent");
		// Five panels and three stars, with one sound per star.
		l.guiTexturesList.AddRange(Kids(lt, "Panel", 5));
		l.starsList.AddRange(Kids(lt, "Star", 3));
		l.starsSounds = Clips("star", 3);
		l.starTexture0 = l.starTexture1 = Tex;
		var pg = Go("PointsCounter", lt);
		var p = pg.AddComponent<PointsCounter>();
		p.guiText_ = pg.AddComponent<GUIText>();
		p.levelCompleteScreen = l;
		Sounds(p);
		return lt;
	}

	static Transform Saves()
	{
		Transform st = Engine.Prefab("SaveOptions").transform;
		var s = st.gameObject.AddComponent<SavesScreen>();
		// Two containers split the buttons: PlayLocal sits under NotLogged, and Logout with the
		// user and score text sits under Logged, while Close and PlayIdnet sit on the root.
		Transform off = s._notLoggedContainer = T("NotLogged", st), on = s._loggedContainer = T("Logged", st);
		s.bgTransparent = Gt(st, "BgTransparent");
		s.closeButton = Btn<ButtonBase>(st, "CloseButton");
		s.startIdNetButton = Btn<ButtonBase>(st, "PlayIdnetButton");
		s.startLocalButton = Btn<ButtonBase>(off, "PlayLocalButton");
		s.logoutButton = Btn<ButtonBase>(on, "LogoutButton");
		s.userText = Txt(on, "UserText");
		s.scoreText = Txt(on, "ScoreText");
		s.idnetLogoLogged = T("IdnetLogoLogged", on);
		s.idnetLogoNotLogged = T("IdnetLogoNotLogged", off);
		// All four buttons go in the list, including the close button that Program presses.
		s.buttons = new List<ButtonBase> { s.closeButton, s.startIdNetButton, s.startLocalButton, s.logoutButton };
		return st;
	}
}

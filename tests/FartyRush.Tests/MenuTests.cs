/*
 * Drives the menu, start-up scenes, music and site checks through a scripted engine. Each test
 * loads a scene, fakes clicks with Input and advances frames with Engine.Run or RunUntil. It then
 * asserts on found components, PlayerPrefs, Application.OpenedURLs or Engine.LoadedScenes. The
 * helpers build on each other: Menu loads l0 and clears the saves screen, Play starts the run, and
 * Crash waits for the final screen, so they are called in that order. Start-up and site-lock tests
 * build each scene's objects in a loader passed to Engine.SetSceneLoader, keyed on the scene name.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class MenuTests : GameTest
{
	/// <summary>
	/// Runs 30 frames after the click by default, so the clicked screen has reacted before the
	/// caller asserts; callers pass 60 where a screen has to close.
	/// </summary>
	static void Click(GameObject g, int frames = 30) { Input.Click(g); Engine.Run(frames); }
	static void Click(Component c, int frames = 30) { Click(c.gameObject, frames); }
	/// <summary>
	/// Music is compared by the clip name on the music controller's AudioSource, not by clip
	/// identity.
	/// </summary>
	static string Music(GameLogic gl) { return gl.musicController._audio.clip.name; }
	/// <summary>
	/// Counts as running only while the logic FSM sits in GameLogicRunnerState; the idle menu and
	/// the how-to-play wait both give false.
	/// </summary>
	static bool Running(GameLogic gl) { return gl.FSM.currentState is GameLogicRunnerState; }

	// l0 in menu mode with the save options (shown over the first menu) closed.
	static GameLogic Menu()
	{
		GameLogic gl = Load("l0");
		// Thirty frames give the saves screen time to appear before it is looked for.
		Engine.Run(30);
		SavesScreen s = Find<SavesScreen>();
		// The saves screen may be absent, so it is closed only when found, with 60 frames for the
		// close to finish.
		if (s) Click(s.closeButton, 60);
		Assert.False(Find<SavesScreen>());
		return gl;
	}

	// Play, the run started (how-to-play seen before).
	static void Play(GameLogic gl)
	{
		Click(Find<PlayButton>());
		// The wait is capped at 120 frames; if how-to-play shows instead, the runner state does
		// not come within it.
		RunUntil(() => Running(gl), 120);
	}

	static void Crash(GameLogic gl)
	{
		// An obstacle copy right in front of the character ends the run without any input.
		Ahead<ObstacleBase>(gl);
		RunUntil(() => Find<FinalScreen>(), 400);
		// The extra 30 frames let the final screen's buttons settle before they are clicked.
		Engine.Run(30);
	}

	// A copy of a module's item (chili, obstacle) put just ahead of the running character.
	static void Ahead<T>(GameLogic gl) where T : Component
	{
		// First throws if no scene object carries T. The copy goes 8 units ahead of the character,
		// keeps the original's local y and sits at z 0; with the character at x 100 it lands at x
		// 108.
		GameObject g = Engine.SceneObjects().First(o => o.GetComponent<T>());
		Object.Instantiate(g.transform, new Vector3(gl.character.transform.position.x + 8, g.transform.localPosition.y, 0), Quaternion.identity);
	}

	/// <summary>
	/// A bare named object with only a GUITexture, used as the texture field of the start-up
	/// screens.
	/// </summary>
	static GUITexture Gui(string name) { return new GameObject(name).AddComponent<GUITexture>(); }

	[Fact]
	public void Job01_MainMenu_PlayShowsHowToPlayOnlyTheFirstTime()
	{
		GameLogic gl = Menu();
		Assert.IsType<GameLogicIdleState>(gl.FSM.currentState);
		// In the menu the character plays a clip whose name starts with "baile" and the splash
		// music plays.
		Assert.StartsWith("baile", gl.character.anim.CurrentClip.name);
		Assert.Equal("splashAudioClip", Music(gl));
		Click(Find<PlayButton>());
		RunUntil(() => Find<HowToPlay>(), 120);
		Assert.False(Find<MainMenuScreen>());
		// The first Play stores this flag, which later sessions read to skip how-to-play; Job04
		// and Job26 preset it for that reason.
		Assert.Equal("true", PlayerPrefs.GetString("firstHowToPlay_"));
		Engine.Run(60);
		// Sixty frames later the run still waits, so it starts only once how-to-play is closed.
		Assert.False(Running(gl));
		Click(Find<HowToPlay>().closeButton);
		RunUntil(() => Running(gl), 120);
		Assert.False(Find<HowToPlay>());

		PlayerPrefs.FileName = PlayerPrefs.FileName; // a later session reads the prefs file again
		// In the second session the stored flag sends Play straight into the run.
		gl = Menu();
		Click(Find<PlayButton>());
		RunUntil(() => Running(gl), 120);
		Assert.False(Find<HowToPlay>());
	}

	[Fact]
	public void Job02_AboutAndHowToPlay_LockTheMenuWhileOpen()
	{
		GameLogic gl = Menu();
		PlayButton play = Find<PlayButton>();
		Click(Find<AboutButton>());
		AboutScreen about = Find<AboutScreen>();
		Assert.True(about);
		// The stored play reference is clicked while About is open, and the main menu stays, so
		// About locks the menu.
		Click(play, 60);
		Assert.True(Find<MainMenuScreen>());
		Click(about.closeButton, 60);
		// Unity's bool conversion is false for a destroyed object, so this checks that closing
		// destroyed the screen.
		Assert.False(about);
		Click(Find<InstructionsButton>());
		HowToPlay help = Find<HowToPlay>();
		Assert.True(help);
		Click(play, 60);
		Assert.True(Find<MainMenuScreen>());
		Click(help.closeButton, 60);
		Assert.False(help);
		// With both screens closed the game is still idle, and only now does play leave the menu.
		Assert.IsType<GameLogicIdleState>(gl.FSM.currentState);
		Click(play, 60);
		Assert.False(Find<MainMenuScreen>());
	}

	[Fact]
	public void Job03_SoundButton_TurnsAllSoundOffAndOn()
	{
		Menu();
		SoundButton b = Find<SoundButton>();
		Click(b);
		// Sound off pauses the AudioListener as a whole and dims the button to alpha 0.4.
		Assert.True(AudioListener.pause);
		Assert.Equal(0.4f, b.guiTexture.color.a, 3);
		Menu(); // the next menu shows the sound still off
		b = Find<SoundButton>();
		Assert.True(AudioListener.pause);
		Assert.Equal(0.4f, b.guiTexture.color.a, 3);
		Click(b);
		Assert.False(AudioListener.pause);
		// Turning sound back on restores full alpha.
		Assert.Equal(1f, b.guiTexture.color.a);
	}

	[Fact]
	public void Job04_OutsideLinks_OpenTheirPages()
	{
		// The page's host is put into the utm_source of both sponsor links, as the expected URLs
		// show.
		Application.absoluteURL = "http://games.example.org/farty-rush/";
		PlayerPrefs.SetString("firstHowToPlay_", "true");
		GameLogic gl = Menu();
		// The six links are clicked in this order, and OpenedURLs must hold their pages in the
		// same order.
		foreach (string n in new[] { "Y8Logo", "IdnetLogo", "AppStore", "GooglePlay", "FollowUs", "MoreGamesButton" }) Click(GameObject.Find(n));
		string y8 = "http://www.y8.com/?utm_source=games.example.org&utm_medium=g_";
		Assert.Equal(new[] { y8 + "menulogo&utm_campaign=Farty_Rush", "http://www.id.net/", "https://itunes.apple.com/us/app/farty-rush/id898155221?mt=8",
			"https://play.google.com/store/apps/details?id=com.torberel.fartyrush", "https://www.facebook.com/examplegamepage",
			y8 + "moregames&utm_campaign=Farty_Rush" }, Application.OpenedURLs);
		// Cleared so that the share checks count only the two share pages.
		Application.OpenedURLs.Clear();
		Play(gl);
		Crash(gl);
		Click(Find<ShareTwitter>());
		Click(Find<ShareFacebook>());
		Assert.Equal(2, Application.OpenedURLs.Count);
		string tweet = Application.OpenedURLs[0], head = "http://twitter.com/share?url=http://bit.ly/1yzKuJk&text=";
		Assert.StartsWith(head, tweet);
		// The tweet text must be URL-encoded: no raw space, '#', '&' or '?' may follow the fixed
		// head.
		Assert.DoesNotContain(tweet.Substring(head.Length), new[] { ' ', '#', '&', '?' }.Contains);
		// Once decoded, the text holds the final score taken from FinalScreen.score.
		Assert.Equal("I Just scored " + FinalScreen.score + " on #fartyrush ! Get it now for free!", WebUtility.UrlDecode(tweet.Substring(head.Length)));
		// A positive score makes sure the message carries a real number.
		Assert.True(FinalScreen.score > 0);
		Assert.Equal("https://www.facebook.com/sharer/sharer.php?u=http://gamehome.example", Application.OpenedURLs[1]);
	}

	[Fact]
	public void SponsorLinks_OnTheSponsorsSite_OpenNothing()
	{
		Application.absoluteURL = "http://www.y8.com/games/farty_rush";
		Menu();
		MainMenuScreen ms = Find<MainMenuScreen>();
		// On the sponsor's own site the more-games button is gone, so Unity's bool test gives
		// false.
		Assert.False(ms.moreGameButton);
		foreach (Transform t in ms.storeButtonsTransform) Assert.False(t.gameObject.activeSelf);
		// Clicking each sponsor link there opens no page.
		foreach (Transform t in ms.sponsorLinks) Click(t);
		Assert.Empty(Application.OpenedURLs);
	}

	[Fact]
	public void CheckURL_SponsorSiteIsY8AndItsSubdomainsOnly()
	{
		Assert.Equal("", CheckURL.subUrl); // the file: page of a local run
		Assert.False(CheckURL.onUrl);
		// A host counts only if it is the sponsor domain or one of its subdomains. A lookalike
		// prefix, a longer host ending in other labels, the name in the path, or a string that is
		// no URL all give false.
		var cases = new Dictionary<string, bool> { { "http://y8.com/games/x", true }, { "https://sub.y8.com/a?b=1", true },
			{ "http://noty8.com/", false }, { "http://y8.com.example.net/", false }, { "http://example.com/y8.com", false }, { "not a url", false } };
		foreach (var c in cases)
		{
			Application.absoluteURL = c.Key;
			// The case's URL is the failure message, naming which input broke.
			Assert.True(c.Value == CheckURL.onUrl, c.Key);
		}
		Application.absoluteURL = "https://sub.y8.com/a?b=1";
		// subUrl holds the page's host without scheme, path or query.
		Assert.Equal("sub.y8.com", CheckURL.subUrl);
	}

	// A first scene holding only the site lock, on the given page.
	static void SiteLockScene(string url)
	{
		Application.absoluteURL = url;
		Engine.SetSceneLoader(n =>
		{
			// Only "game" gets content; "hacked" and any other scene load empty.
			if (n != "game") return;
			SiteLock s = new GameObject("SiteLock").AddComponent<SiteLock>();
			s.urlToCheck1 = "www.y8.com";
			s.urlToCheck2 = "y8.com";
		});
		Engine.LoadScene("game");
		// Two frames let the lock check the page and load its scene.
		Engine.Run(2);
	}

	[Fact]
	public void Job21_SiteLock_ElsewhereLoadsHacked()
	{
		SiteLockScene("http://pirate.example.com/games/farty.html");
		// Any other host leads to a load of "hacked" right after "game".
		Assert.Equal(new[] { "game", "hacked" }, Engine.LoadedScenes);
	}

	[Fact]
	public void SiteLock_AllowsOnlyItsTwoDomains()
	{
		// Only an exact host match passes: a subdomain, a lookalike, a port or a local file page
		// all fail.
		var cases = new Dictionary<string, bool> { { "http://www.y8.com/games/farty", true }, { "https://y8.com/", true },
			{ "http://sub.y8.com/", false }, { "http://y8.com.example.net/", false }, { "http://y8.com:8080/", false }, { "file:///C:/game/index.html", false } };
		foreach (var c in cases)
		{
			SiteLockScene(c.Key);
			// When the page is allowed, nothing loads after "game", so it stays last.
			Assert.True(Engine.LoadedScenes.Last() == (c.Value ? "game" : "hacked"), c.Key);
		}
	}

	[Fact]
	public void Job22_StartUpScreens_SplashPreloaderIntroAndFades()
	{
		GUITexture logo = null, black = null, bg = null;
		IntroScreen intro = null;
		// Splash builds a logo splash and a black fade-in, preloader a background, level0 four
		// intro images, and l0 a logo splash with a BlackFadeOut aimed at it.
		Engine.SetSceneLoader(n =>
		{
			if (n == "splash")
			{
				logo = Gui("Logo");
				LogoSplash s = logo.gameObject.AddComponent<LogoSplash>();
				s.logoTexture = logo;
				s.sceneToLoad = "preloader";
				black = Gui("Black");
				black.gameObject.AddComponent<BlackFadeIn>().blackTexture = black;
			}
			else if (n == "preloader") (bg = Gui("Preloader")).gameObject.AddComponent<PreloaderScreen>().backgroundTexture = bg;
			else if (n == "level0")
			{
				intro = new GameObject("Intro").AddComponent<IntroScreen>();
				for (int i = 0; i < 4; i++) intro.introImages.Add(Gui("Intro" + i));
			}
			else if (n == "l0")
			{
				LogoSplash s = (logo = Gui("Logo")).gameObject.AddComponent<LogoSplash>();
				s.logoTexture = logo;
				s.sceneToLoad = "next";
				BlackFadeOut f = (black = Gui("Black")).gameObject.AddComponent<BlackFadeOut>();
				f.blackTexture = black;
				f.targetGameObject = s.gameObject;
			}
		});
		Engine.LoadScene("splash");
		Engine.Run(30);
		// After 30 frames both fades are only part way: the logo is rising and the black is
		// falling.
		Assert.InRange(logo.color.a, 0.3f, 0.7f);
		Assert.InRange(black.color.a, 0.5f, 0.9f);
		Engine.Run(70);
		Assert.Equal(1f, logo.color.a);
		// The black object is destroyed once its fade ends.
		Assert.False(black);
		// Run returns the frames it waited; the 100 already run are added, so the preloader comes
		// 235 to 255 frames after the splash loads.
		Assert.InRange(Engine.Run(300, () => Engine.LoadedScenes.Last() == "preloader") + 100, 235, 255);
		Assert.InRange(Engine.Run(300, () => Engine.LoadedScenes.Last() == "level0"), 235, 250);
		// The preloader background is stretched to the full screen width.
		Assert.Equal(Screen.width, bg.pixelInset.width);
		// A press counts only once the current image is fully shown. At k 0 nothing is shown yet
		// and currentImage stays 0; each later press, after image k-1 reaches alpha 1, moves it to
		// k. The fifth press passes the last image.
		for (int k = 0; k <= 4; k++)
		{
			if (k > 0) RunUntil(() => intro.introImages[k - 1].color.a == 1, 200);
			Input.PressMouse(Vector3.zero);
			Engine.Frame();
			Input.ReleaseMouse();
			Assert.Equal(k, intro.currentImage);
		}
		// Moving past the last intro image loads l0.
		RunUntil(() => Engine.LoadedScenes.Last() == "l0", 100);
		// the black fade out over a splash: black, then the splash is told to move on
		Assert.InRange(Engine.Run(100, () => Engine.LoadedScenes.Last() == "next"), 60, 63);
		// When the next scene loads, the black cover is fully opaque.
		Assert.Equal(1f, black.color.a);
		Assert.Equal(new[] { "splash", "preloader", "level0", "l0", "next" }, Engine.LoadedScenes);
	}

	[Fact]
	public void LogoSplash_KeptAcrossScenes_MovesOnOnceShown()
	{
		LogoSplash s = null;
		Engine.SetSceneLoader(n =>
		{
			if (n != "splash") return;
			s = Gui("Logo").gameObject.AddComponent<LogoSplash>();
			s.logoTexture = s.GetComponent<GUITexture>();
			s.sceneToLoad = "next";
			// dontRemove keeps the splash object through the scene change.
			s.dontRemove = true;
		});
		Engine.LoadScene("splash");
		// The splash moves on 60 to 63 frames after its scene loads.
		Assert.InRange(Engine.Run(200, () => Engine.LoadedScenes.Last() == "next"), 60, 63);
		Engine.Run(300);
		Assert.True(s);
		Assert.Equal(1f, s.logoTexture.color.a);
		// Only two loads happen, so a kept splash does not fire again in the next scene.
		Assert.Equal(2, Engine.LoadedScenes.Count);
	}

	[Fact]
	public void Job26_Music_SwitchedByTheGame_OneMusicObjectKept()
	{
		PlayerPrefs.SetString("firstHowToPlay_", "true");
		GameLogic gl = Menu();
		// The same AudioSource is kept to check the loop flag after game over.
		AudioSource a = gl.musicController._audio;
		Assert.Equal("splashAudioClip", Music(gl));
		Assert.True(a.isPlaying);
		Play(gl);
		Assert.Equal("runnerAudioClip", Music(gl));
		gl.moduleManager.showNextPicante = true; // the chili's timer is up
		Ahead<PicantePowerUp>(gl);
		RunUntil(() => Music(gl) == "powerUpAudioClip", 60);
		// The chili music lasts 550 to 620 frames before the runner clip returns.
		Assert.InRange(Engine.Run(700, () => Music(gl) == "runnerAudioClip"), 550, 620);
		Crash(gl);
		Assert.Equal("gameOverAudioClip", Music(gl));
		// The game-over clip plays once rather than looping.
		Assert.False(a.loop);
		// The bonus scene's music controller starts its own clip.
		gl = Load("bonus");
		Assert.Equal("bonusMusicAudioClip", Music(gl));
		Assert.True(gl.musicController._audio.isPlaying);

		// Every loaded scene creates a Music object, so after "b" there are two for a moment.
		Engine.SetSceneLoader(n => new GameObject("Music").AddComponent<MusicScript>());
		Engine.LoadScene("a");
		MusicScript music = Find<MusicScript>();
		Engine.LoadScene("b");
		Engine.Frame();
		// Where(m => m) drops objects without a live MusicScript, leaving exactly the first one,
		// so the newer copy is removed.
		Assert.Equal(new[] { music }, Engine.SceneObjects().Select(g => g.GetComponent<MusicScript>()).Where(m => m));
	}
}

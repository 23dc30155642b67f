using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from a fresh engine and fresh PlayerPrefs, with the example's scenes registered.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// A prefs file of its own per test, so no test sees another's saved values.
	/// </summary>
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "fartyrush-prefs-" + Guid.NewGuid().ToString("N") + ".txt");

	protected GameTest()
	{
		// Statics outlive scenes, so each test puts back the values a fresh launch starts with.
		Engine.Reset();
		PlayerPrefs.FileName = prefsFile;
		GameLogic.startMode = GameLogic.START_MODE_MENU;
		GameLogic.firstRun = true;
		GameLogic.metersToAdd = 0;
		GameLogic.musicLoaded = false;
		HowToPlay.setRunnerState = false;
		MusicController.soundActive = true;
		SoundButton.soundActive = true;
		FinalScreen.score = 0;
		GameData.currentLevel = 0;
		GameData.levelsComplete = 10;
		Scenes.Register();
	}

	public void Dispose()
	{
		Engine.Reset();
		// The prefs file exists only if something was saved.
		if (File.Exists(prefsFile)) File.Delete(prefsFile);
	}

	protected static GameLogic Load(string scene)
	{
		Engine.LoadScene(scene);
		// One frame after loading, so the scene has run once before the test looks at it.
		Engine.Frame();
		return UnityEngine.Object.FindObjectOfType<GameLogic>();
	}

	// l0 as "Play again" loads it: straight into the run.
	protected static GameLogic LoadInPlayMode()
	{
		GameLogic.startMode = GameLogic.START_MODE_PLAY;
		return Load("l0");
	}

	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

	// Runs frames until the condition holds; fails the test when it never does.
	protected static void RunUntil(Func<bool> condition, int frames = 2000)
	{
		Engine.Run(frames, condition);
		Assert.True(condition(), "condition not reached in " + frames + " frames");
	}
}

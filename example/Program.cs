// The start: the engine host's part. Loads a scene ("l0" by default, or "bonus"), runs frames and plays a short fixed session of input.
using System;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "l0";
		Scenes.Register();
		Engine.LoadScene(scene);
		if (scene == "bonus") return Bonus();
		return scene == "l0" ? Run() : 0;
	}

	static void Say(string what) { Console.WriteLine("[player] " + what); }

	static void Press(string what, Component button)
	{
		Say(what);
		Input.Click(button.gameObject);
	}

	static GameLogic Logic() { return Object.FindObjectOfType<GameLogic>(); }

	// Menu, then the run: jump, fart in the air, super fart when the stamina bar is full, until the final screen shows.
	static int Run()
	{
		GameLogic gl = Logic();
		Func<bool> running = () => gl.FSM.currentState is GameLogicRunnerState;
		Engine.Run(60);
		SavesScreen saves = Object.FindObjectOfType<SavesScreen>();
		if (saves)
		{
			Press("closes the save options shown over the menu", saves.closeButton);
			Engine.Run(60);
		}
		Press("clicks Play", Object.FindObjectOfType<PlayButton>());
		Engine.Run(300, () => running() || Object.FindObjectOfType<HowToPlay>());
		HowToPlay howTo = Object.FindObjectOfType<HowToPlay>();
		if (howTo)
		{
			Engine.Run(90);
			Press("closes the how-to-play screen", howTo.closeButton);
			Engine.Run(300, running);
		}
		Say(running() ? "runs" : "never got to run");
		for (int f = 0; f < 5000 && !Object.FindObjectOfType<FinalScreen>(); f++)
		{
			int k = f % 70;
			if (k == 0 || k == 12) Input.PressKey(KeyCode.UpArrow);
			if (k == 1 || k == 27) Input.ReleaseKey(KeyCode.UpArrow);
			if (k == 40 && gl.guiStamina.totalFarts > 0)
			{
				Say("super fart");
				Input.PressKey(KeyCode.RightArrow);
			}
			if (k == 41) Input.ReleaseKey(KeyCode.RightArrow);
			Engine.Frame();
			if (!gl && Logic()) gl = Logic();
		}
		Engine.Run(60);
		bool shown = Object.FindObjectOfType<FinalScreen>();
		Console.WriteLine("== " + (shown ? "final screen" : "no final screen") + ": meters " + gl.meters + ", score " + (gl.meters + gl.levelScore + gl.flyMeters)
			+ " (level score " + gl.levelScore + "), best score " + PlayerPrefs.GetInt("bestMeters") + ", lives " + gl.character.lifes
			+ ", state " + gl.FSM.currentState.GetType().Name);
		return shown ? 0 : 1;
	}

	// The bathroom: fire the power bar when it is ready, then fly until the character lands.
	static int Bonus()
	{
		GameLogic gl = Logic();
		Engine.Run(1500, () => gl.powerBar.readyToShoot);
		Engine.Run(25);
		Say("fires the power bar");
		Input.PressKey(KeyCode.UpArrow);
		Engine.Frame();
		Input.ReleaseKey(KeyCode.UpArrow);
		Func<bool> landed = () => gl.FSM.currentState is GameLogicLandedState || gl.character.FSM.currentState is CharacterDeathState;
		Engine.Run(3000, landed);
		Console.WriteLine("== " + (landed() ? "landed" : "not landed") + (Object.FindObjectOfType<FinalScreen>() ? " (final screen shown)" : "") + ": launch power " + gl.launchPow.ToString("0.00") + ", fly meters " + gl.flyMeters
			+ ", meters " + gl.meters + ", score " + (gl.meters + gl.levelScore + gl.flyMeters) + ", state " + gl.FSM.currentState.GetType().Name
			+ ", character " + gl.character.FSM.currentState.GetType().Name);
		return landed() ? 0 : 1;
	}
}

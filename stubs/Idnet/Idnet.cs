// Stand-in for the id.net (Y8) SDK: no id.net server here, so accounts, the session and the leaderboard live on this machine (in memory); it drives the SDK's own IdnetGui.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Idnet : MonoBehaviour
{
	public enum LeaderboardMode { Global }

	public class User
	{
		public string Email = "", Nickname = "", Pid;
		public List<PlayerAchievement> Achievements = new List<PlayerAchievement>();
		internal string password;

		public static User Current { get { return I.current; } }
		public static bool LoggedIn() { return Current.Pid != null; }
		public void SaveLocally() { PlayerPrefs.SetString("idnet_email", Email); PlayerPrefs.SetString("idnet_nickname", Nickname); }
		internal static User Saved() { return new User { Email = PlayerPrefs.GetString("idnet_email"), Nickname = PlayerPrefs.GetString("idnet_nickname") }; }
	}

	static Idnet i;
	public static Idnet I
	{
		get
		{
			if (i == null) { i = new GameObject("Idnet").AddComponent<Idnet>(); DontDestroyOnLoad(i.gameObject); }
			return i;
		}
	}

	public Action<Exception> ClosedLoginRegister;
	public Exception LoginRegisterException;
	public List<Highscore> Highscores = new List<Highscore>();
	public int LeaderboardPage = 1;
	public LeaderboardMode LeaderboardModeValue;
	User current = User.Saved();
	readonly Dictionary<string, User> accounts = new Dictionary<string, User>();
	readonly List<Highscore> scores = new List<Highscore>();
	Action<List<Highscore>, Exception> leaderboardClosed;

	IdnetGui Gui { get { return FindObjectOfType<IdnetGui>(); } }

	public void Register(string email, string password, string nickname, Action<User, Exception> callback)
	{
		if (accounts.ContainsKey(email)) { Refuse("This email is already registered"); return; }
		accounts[email] = new User { Email = email, Nickname = nickname, Pid = "pid" + (accounts.Count + 1), password = password };
		Login(email, password, callback);
	}

	public void Login(string email, string password, Action<User, Exception> callback)
	{
		User user;
		if (!accounts.TryGetValue(email, out user)) { Refuse("No account with this email"); return; }
		if (user.password != password) { Refuse("Wrong password"); return; }
		current = user;
		callback(user, null);
	}

	void Refuse(string message) { Gui.ApiException(new Exception(message)); }

	public void Logout(Action callback)
	{
		current = User.Saved();
		if (callback != null) callback();
	}

	public void PostHighscore(int score)
	{
		if (!User.LoggedIn()) return;
		Highscore h = scores.Find(s => s.Pid == current.Pid);
		if (h == null) scores.Add(h = new Highscore { Pid = current.Pid, Nickname = current.Nickname });
		h.Score = Math.Max(h.Score, score);
		scores.Sort((a, b) => b.Score.CompareTo(a.Score));
	}

	public void RefreshLeaderboard()
	{
		Highscores = scores.Skip((LeaderboardPage - 1) * 10).Take(10).ToList();
	}

	public void Leaderboard(Action<List<Highscore>, Exception> callback)
	{
		leaderboardClosed = callback;
		LeaderboardPage = 1;
		RefreshLeaderboard();
		Gui.Cfsm.SetState<IdnetGui.LeaderboardState>();
	}

	public void CloseGui()
	{
		IdnetGui gui = Gui;
		if (gui && !(gui.Cfsm.ActiveState is IdnetGui.ClosedState)) gui.Cfsm.SetState<IdnetGui.ClosedState>();
		Action<Exception> closed = ClosedLoginRegister;
		Action<List<Highscore>, Exception> board = leaderboardClosed;
		ClosedLoginRegister = null; leaderboardClosed = null;
		if (closed != null) closed(LoginRegisterException);
		if (board != null) board(Highscores, null);
	}
}

public class Highscore { public string Nickname, Pid; public int Score; }

public class ServerException : Exception { }

public class PlayerAchievement
{
	public enum Difficulty { Easy, Medium, Hard, Unknown }
	public string achievement, description, DateAchieved;
	public bool HasUserUnlocked;
	public Difficulty DifficultyValue;
	public Texture IconTexture;
	public void AsyncCache(MonoBehaviour owner) { } // the real SDK downloads IconTexture; there is no server here
}

public abstract class State
{
	readonly Action enter, update, exit;
	protected State(Action enter, Action update, Action exit) { this.enter = enter; this.update = update; this.exit = exit; }
	protected virtual void Enter() { if (enter != null) enter(); }
	protected virtual void Update() { if (update != null) update(); }
	protected virtual void Exit() { if (exit != null) exit(); }
	internal void RunEnter() { Enter(); }
	internal void RunUpdate() { Update(); }
	internal void RunExit() { Exit(); }
}

public class ClassFiniteStateMachine<T> where T : State
{
	readonly List<T> states = new List<T>();
	public T ActiveState { get; private set; }
	public void AddState(T state) { states.Add(state); }
	public void UpdateActiveState() { if (ActiveState != null) ActiveState.RunUpdate(); }
	public void SetState<S>() where S : T
	{
		if (ActiveState != null) ActiveState.RunExit();
		ActiveState = states.Find(s => s is S);
		ActiveState.RunEnter();
	}
}

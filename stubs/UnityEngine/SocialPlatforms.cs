// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms, SocialPlatforms.GameCenter): there is no Game Center here, so the local user never authenticates and reports fail.
using System;

namespace UnityEngine
{
	public static class Social
	{
		public static readonly SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();
		public static void ReportScore(long score, string board, Action<bool> callback) { callback(localUser.authenticated); }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today, Week, AllTime }

	public class LocalUser
	{
		public bool authenticated;
		public void Authenticate(Action<bool> callback) { callback(authenticated); }
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public static class GameCenterPlatform
	{
		public static void ShowLeaderboardUI(string leaderboardID, TimeScope timeScope) { } // no Game Center UI to show
	}
}

// Stands in for the Google Play Games plugin: configuration and activation are logged; sign-out and leaderboards go to the Social stand-in.
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public enum ResponseStatus
	{
		SuccessWithStale = 2,
		Timeout = -5
	}

	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build () { return new PlayGamesClientConfiguration (); }
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();

		public static bool DebugLogEnabled { get; set; }

		public static void InitializeInstance (PlayGamesClientConfiguration configuration) { SdkLog.Call ("PlayGames", "InitializeInstance"); }

		public static PlayGamesPlatform Activate ()
		{
			SdkLog.Call ("PlayGames", "Activate");
			return Instance;
		}

		public void SignOut () { Social.SignOut (); }

		public void ShowLeaderboardUI (string leaderboardId) { Social.ShowLeaderboardUI (leaderboardId); }
	}
}

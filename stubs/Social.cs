// Stands in for Unity's Social API (UnityEngine.Social, SocialPlatforms.ILocalUser): the local user signs in successfully, scores are kept in memory, UIs are logged.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate (Action<bool> callback);

		string id { get; }

		string userName { get; }

		bool authenticated { get; }
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool signedIn;

			public void Authenticate (Action<bool> callback)
			{
				SdkLog.Call ("Social", "Authenticate");
				signedIn = true;
				callback (true);
			}

			public string id { get { return signedIn ? "local-player" : "0"; } }

			public string userName { get { return signedIn ? "Player" : string.Empty; } }

			public bool authenticated { get { return signedIn; } }
		}

		static readonly LocalUser user = new LocalUser ();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		static readonly Dictionary<string, double> achievements = new Dictionary<string, double> ();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			SdkLog.Call ("Social", "ReportScore", score, board);
			long best;
			if (user.signedIn && (!scores.TryGetValue (board, out best) || score > best))
				scores [board] = score;
			callback (user.signedIn);
		}

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			SdkLog.Call ("Social", "ReportProgress", achievementID, progress);
			if (user.signedIn)
				achievements [achievementID] = progress;
			callback (user.signedIn);
		}

		public static void ShowAchievementsUI () { SdkLog.Call ("Social", "ShowAchievementsUI", achievements); }

		internal static void ShowLeaderboardUI (string board)
		{
			long best;
			SdkLog.Call ("Social", "ShowLeaderboardUI", board, scores.TryGetValue (board, out best) ? best : 0);
		}

		internal static void SignOut ()
		{
			SdkLog.Call ("Social", "SignOut");
			user.signedIn = false;
		}
	}
}

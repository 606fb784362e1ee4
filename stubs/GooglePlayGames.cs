// Stand-in for the Google Play Games plug-in (GooglePlayGames, GooglePlayGames.BasicApi): a sign-in,
// achievements and leaderboards service, not rebuilt. It signs the local player in, keeps unlocked
// achievements and each board's best score in memory, and shows them as a logged listing.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public enum SignInStatus
	{
		Success,
		Canceled,
		NotAuthenticated
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		private static PlayGamesPlatform instance;
		private bool authenticated;
		private readonly List<string> achievements = new List<string>();
		private readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>();

		public static PlayGamesPlatform Instance
		{
			get
			{
				if (instance == null)
				{
					instance = new PlayGamesPlatform();
				}
				return instance;
			}
		}

		public bool IsAuthenticated ()
		{
			return authenticated;
		}

		public void Authenticate (Action<SignInStatus> callback)
		{
			authenticated = true;
			Debug.Log("PlayGames signed in");
			callback(SignInStatus.Success);
		}

		public void UnlockAchievement (string achievementId, Action<bool> callback)
		{
			bool done = authenticated && !achievements.Contains(achievementId);
			if (done)
			{
				achievements.Add(achievementId);
				Debug.Log("PlayGames achievement unlocked " + achievementId);
			}
			callback(done);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			long best;
			bool done = authenticated && (!bestScores.TryGetValue(board, out best) || score > best);
			if (done)
			{
				bestScores[board] = score;
				Debug.Log("PlayGames score " + score + " on " + board);
			}
			callback(authenticated);
		}

		public void ShowAchievementsUI ()
		{
			Debug.Log("PlayGames achievements: " + string.Join(", ", achievements));
		}

		public void ShowLeaderboardUI ()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, long> board in bestScores)
			{
				lines.Add(board.Key + " " + board.Value);
			}
			Debug.Log("PlayGames leaderboards: " + string.Join(", ", lines));
		}

		/// <summary>
		/// Signs the player out and forgets what was kept for them.
		/// </summary>
		public void SignOut ()
		{
			authenticated = false;
			achievements.Clear();
			bestScores.Clear();
		}
	}
}

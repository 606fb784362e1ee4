/*
 * Passes sign-in, achievement, leaderboard and UI calls straight on to PlayGamesPlatform.Instance
 * through one lazily created instance. Results of sign-in, unlocks and score posts are only
 * written to the log and never returned to the caller.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

/// <summary>
/// Thin wrapper over the game services: sign-in, achievements and leaderboards.
/// </summary>
public class gameServicesManager
{
	private static gameServicesManager instance;

	public static gameServicesManager getInstance ()
	{
		if (instance == null) {
			instance = new gameServicesManager ();
		}
		return instance;
	}

	public void authenticateUser ()
	{
		PlayGamesPlatform.Instance.Authenticate ( (SignInStatus status) => {
			Debug.Log ( "Game services sign-in: " + status );
		});
	}

	public bool isUserLoggedIn ()
	{
		return PlayGamesPlatform.Instance.IsAuthenticated ();
	}

	public void unlockAchievement ( string id )
	{
		// Callers get no result; success or failure appears only in the log.
		PlayGamesPlatform.Instance.UnlockAchievement ( id, (bool success) => {
			Debug.Log ( "Achievement " + id + (success ? " unlocked" : " not unlocked") );
		});
	}

	public void postScoreToLeaderboard ( string board, int score )
	{
		// ReportScore takes the score first and the board id second.
		PlayGamesPlatform.Instance.ReportScore ( score, board, (bool success) => {
			Debug.Log ( "Score " + score + " on " + board + (success ? " posted" : " not posted") );
		});
	}

	public void showAchievementsUI ()
	{
		PlayGamesPlatform.Instance.ShowAchievementsUI ();
	}

	public void showLeaderBoardUI ()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI ();
	}
}

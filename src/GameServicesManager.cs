/*
 * Wraps Unity's Social API. Start asks the local user to sign in and only logs whether it worked.
 * The report and unlock methods check the authenticated flag on every call and do nothing before
 * sign-in. The success result passed to each of their callbacks is ignored.
 */
using UnityEngine;

/// <summary>
/// Signs the player in to the game services; once signed in, sends the leaderboard scores and unlocks
/// the achievements.
/// </summary>
public static class GameServicesManager
{
	const string leaderboardHighScore = "YOUR_LEADERBOARD_ID_HIGH_SCORE";
	const string leaderboardMaxDistance = "YOUR_LEADERBOARD_ID_MAX_DISTANCE";
	const string leaderboardMaxOvertakes = "YOUR_LEADERBOARD_ID_MAX_OVERTAKES";

	public static void Start()
	{
		Social.localUser.Authenticate((bool success) => { Debug.Log("game services sign-in: " + success); });
	}

	public static void ReportHighScore(float score)
	{
		// Leaderboards take whole numbers, so float values are rounded to the nearest one; for
		// example, a score of 1234.6 is sent as 1235.
		ReportScore(Mathf.RoundToInt(score), leaderboardHighScore);
	}

	public static void ReportMaxDistance(float distance)
	{
		ReportScore(Mathf.RoundToInt(distance), leaderboardMaxDistance);
	}

	public static void ReportMaxOvertakes(int overtakes)
	{
		ReportScore(overtakes, leaderboardMaxOvertakes);
	}

	public static void UnlockAchievement(string achievementId)
	{
		if (Social.localUser.authenticated)
		{
			// A progress of 100.0 reports the achievement as fully complete.
			Social.ReportProgress(achievementId, 100.0, (bool success) => {});
		}
	}

	static void ReportScore(long score, string leaderboardId)
	{
		if (Social.localUser.authenticated)
		{
			Social.ReportScore(score, leaderboardId, (bool success) => {});
		}
	}
}

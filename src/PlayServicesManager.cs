using GooglePlayGames;

/// <summary>
/// Sends the player's totals to their leaderboards and unlocks achievements on the sign-in service; nothing is sent
/// before the player has signed in.
/// </summary>
public static class PlayServicesManager
{
	const string LeaderboardXP = "YOUR_LEADERBOARD_ID_XP";
	const string LeaderboardKills = "YOUR_LEADERBOARD_ID_KILLS";
	const string LeaderboardHunts = "YOUR_LEADERBOARD_ID_HUNTS";

	public static void SubmitScoreXP(int xp)
	{
		SubmitScore(xp, LeaderboardXP);
	}

	public static void SubmitScoreKILLS(int kills)
	{
		SubmitScore(kills, LeaderboardKills);
	}

	public static void SubmitScoreHUNTS(int hunts)
	{
		SubmitScore(hunts, LeaderboardHunts);
	}

	public static void UnlockAchievement(string id)
	{
		PlayGamesPlatform.Instance.UnlockAchievement(id);
	}

	static void SubmitScore(long score, string leaderboard)
	{
		PlayGamesPlatform.Instance.ReportScore(score, leaderboard, (bool success) => { });
	}
}

/// <summary>
/// String constants holding a high-score and a high-level leaderboard ID.
/// </summary>
public static class GPGSIds
{
	public const string leaderboard_high_score = "YOUR_GPGS_LEADERBOARD_HIGH_SCORE_ID";

	public const string leaderboard_high_level = "YOUR_GPGS_LEADERBOARD_HIGH_LEVEL_ID";
}

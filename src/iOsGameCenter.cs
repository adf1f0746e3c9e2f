/// <summary>
/// Holds one constant, the leaderboard ID used for the high score.
/// </summary>
public static class iOsGameCenter
{
	public const string leaderboard_high_score = "highscore";
}

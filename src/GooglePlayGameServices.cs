/// <summary>
/// Gathers five achievement IDs and one high-score leaderboard ID as string constants. Because they
/// are const, each value is compiled into any code that reads it, so that code must be rebuilt when
/// a value changes.
/// </summary>
public static class GooglePlayGameServices
{
	public const string achievement_archivement3 = "YOUR_ACHIEVEMENT_ARCHIVEMENT3_ID";

	public const string achievement_archivement4 = "YOUR_ACHIEVEMENT_ARCHIVEMENT4_ID";

	public const string achievement_archivement5 = "YOUR_ACHIEVEMENT_ARCHIVEMENT5_ID";

	public const string leaderboard_high_score = "YOUR_LEADERBOARD_HIGH_SCORE_ID";

	public const string achievement_archivement1 = "YOUR_ACHIEVEMENT_ARCHIVEMENT1_ID";

	public const string achievement_archivement2 = "YOUR_ACHIEVEMENT_ARCHIVEMENT2_ID";
}

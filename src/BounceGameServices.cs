/*
 * Holds string constants naming this game's achievements and leaderboards for a high score, a
 * reached level and an endless-mode score. Each value is looked up by field name.
 */
using UnityEngine;

public static class BounceGameServices
{
	/// <summary>
	/// Being const, each value is compiled into the code that reads it.
	/// </summary>
	public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";

	public const string leaderboard_highscore = "YOUR_LEADERBOARD_HIGHSCORE_ID";

	public const string leaderboard_level = "YOUR_LEADERBOARD_LEVEL_ID";

	public const string leaderboard_endlessmodescore = "YOUR_LEADERBOARD_ENDLESSMODESCORE_ID";

	public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";

	public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";

	public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";

	public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
}

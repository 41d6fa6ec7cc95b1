/// <summary>
/// Groups string constants for five achievement identifiers and one high-score leaderboard
/// identifier, so other code can refer to them by field name.
/// </summary>
public static class GPGSids {
	public const string achievement_achievement_5 = "ACHIEVEMENT_5_ID";
	public const string leaderboard_highscore = "LEADERBOARD_HIGHSCORE_ID";
	public const string achievement_achievement_4 = "ACHIEVEMENT_4_ID";
	public const string achievement_achievement_2 = "ACHIEVEMENT_2_ID";
	public const string achievement_achievement_3 = "ACHIEVEMENT_3_ID";
	public const string achievement_achievements = "ACHIEVEMENT_1_ID";
}

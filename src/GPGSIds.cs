/// <summary>
/// Holds the leaderboard id that GameOver reports scores under.
/// </summary>
public static class GPGSIds {
    public const string leaderboard_rocket_league = "YOUR_LEADERBOARD_ID"; 
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard time spans to use when showing leaderboards
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }
}

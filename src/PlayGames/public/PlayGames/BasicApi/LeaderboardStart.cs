namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Directions to use when showing leaderboards
    /// </summary>
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2
    }
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Leaderboard collections to use when showing leaderboards
    /// </summary>
    public enum LeaderboardCollection {
        /// <summary>
        /// Public collection, denoting scores across all players.
        /// </summary>
        Public = 1,
        /// <summary>
        /// 'Social' collection, denoting scores only across friends.
        /// </summary>
        Social = 2
    }
}

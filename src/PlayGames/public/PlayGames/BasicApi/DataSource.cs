namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Options for retrieving data.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Prefer cached data over network when retrieving data
        /// </summary>
        ReadCacheOrNetwork = 0,
        /// <summary>
        /// Fetch data from network and ignore cached data
        /// </summary>
        ReadNetworkOnly = 1,
    };
}

namespace GooglePlayGames.BasicApi.Events
{
    /// <summary>
    /// The visibility for the event.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// This event is hidden by default.
        /// </summary>
        Hidden = 1,

        /// <summary>
        /// This event is shown by default.
        /// </summary>
        Revealed = 2
    };
}

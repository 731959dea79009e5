namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The status of the share popup
    /// </summary>
    public enum VideoCaptureOverlayState {
        /// <summary>
        /// The state has not been set.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// The overlay is shown and able to be interacted with the user. Not recording yet.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// Recording has started.
        /// </summary>
        Started = 2,
  
        /// <summary>
        /// Recording has stopped, but the overlay is still being shown.
        /// </summary>
        Stopped = 3,
  
        /// <summary>
        /// The overlay is no longer being displayed.
        /// </summary>
        Dismissed = 4,
    };
}

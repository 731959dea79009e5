namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The mode of video capture. 
    /// </summary>
    public enum VideoCaptureMode {
        /// <summary>
        /// The capture mode has not been set.
        /// </summary>
        Unknown = -1,
  
        /// <summary>
        /// The video has been capturing to a temporary file.
        /// </summary>
        File = 0,
  
        /// <summary>
        /// The video has been capturing to memory.
        /// </summary>
        Stream = 1,
    };
}

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Preferred video quality level for capture mode. These levels are used as hints; the actual 
    /// quality level that is used may be lower, depending on device capabilities, connectivity etc.
    /// </summary>
    public enum VideoQualityLevel {
        Unknown = -1,
  
        /// <summary>
        /// Standard definition video quality (up to 720 x 480 pixels, at 3Mbps.)
        /// </summary>
        SD = 0,
  
        /// <summary>
        /// High definition (up to 1280 x 720 pixels, at 5Mbps).
        /// </summary>
        HD = 1,
  
        /// <summary>
        /// Extra high definition video quality (up to 1920 x 1080 pixels, at 8Mbps).
        /// </summary>
        XHD = 2,
  
        /// <summary>
        /// Maximum video quality (for XHD devices).
        /// </summary>
        FullHD = 3,
    };
}

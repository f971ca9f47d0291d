namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the banner ad position on the screen.
    /// </summary>
    public enum AdPosition
    { 
        /// <summary>
        /// Top of the screen.
        /// </summary>
        Top,
        /// <summary>
        /// Bottom of the screen.
        /// </summary>
        Bottom
    };
}

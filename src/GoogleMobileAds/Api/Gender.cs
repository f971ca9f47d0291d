namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Identifies an end-user's gender.
    /// </summary>
    public enum Gender 
    {
        /// <summary>
        /// Denotes an unknown gender.
        /// </summary>
        Unknown,
        /// <summary>
        /// Indicates a male.
        /// </summary>
        Male,
        /// <summary>
        /// Indicates a female.
        /// </summary>
        Female
    };
}

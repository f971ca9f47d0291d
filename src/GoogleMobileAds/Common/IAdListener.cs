namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An IAdListener object is subscribed to an ad object's events. It acts as a container 
    /// for delegates that are invoked when ad events occur, such as when the ad fails to load or 
    /// when the user exits the app.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoked when an ad is received.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoked when an ad request fails.
        /// </summary>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoked when the user is about to return to the application after clicking on an ad.
        /// </summary>
        void FireAdOpened();

#if UNITY_ANDROID
		void FireAdClosing();
#endif

        /// <summary>
        /// Invoked when the user returned from the app after an ad has been clicked.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoked when the user has left the app.
        /// </summary>
        void FireAdLeftApplication();
    }
}

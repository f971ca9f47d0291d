using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// This interface abstracts away platform-specific code for Google Mobile Ads. 
    /// It contains methods related to the InterstitialAd.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an instance of the Interstitial Ad
        void CreateInterstitialAd(string adUnitId);

        // Loads an interstitial ad.
        void LoadAd(AdRequest request);

        // Returns true if the interstitial ad is ready to be displayed.
        bool IsLoaded();

        // Displays the loaded interstitial ad onscreen.
        void ShowInterstitial();

        // Destroys the InterstitialAd.
        void DestroyInterstitial();
    }
}

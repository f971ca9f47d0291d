using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
    /// This interface abstracts away platform-specific code for Google Mobile Ads. 
    /// It contains methods related to the BannerView.
	/// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates an instance of the BannerView.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a new ad with the given ad request.
        void LoadAd(AdRequest request);

        // Displays the banner ad.
        void ShowBannerView();

        // Hides the banner ad. To show again, use ShowBannerView.
        void HideBannerView();

        // Destroys the banner ad.
        void DestroyBannerView();
    }
}

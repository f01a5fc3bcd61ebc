using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Internal contract for platform banner clients; size and position are fixed when the view is
    /// created.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an advertisement.
        void LoadAd(AdRequest request);

        // Shows the banner on the screen.
        void ShowBannerView();

        // Hides the banner.
        void HideBannerView();

        // Destroys the banner.
        void DestroyBannerView();
    };
} // namespace GoogleMobileAds.Common

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common {
/// <summary>
/// Internal contract for platform interstitial clients: create, load, check, show, destroy.
/// </summary>
internal interface IGoogleMobileAdsInterstitialClient {

    // Creates an interstitial ad.
    void CreateInterstitialAd(string adUnitId);

    // Loads an advertisement.
    void LoadAd(AdRequest request);

    // Checks if an interstitial ad is loaded.
    bool IsLoaded();

    // Shows an interstitial ad.
    void ShowInterstitial();

    // Destroys the interstitial ad.
    void DestroyInterstitial();
};

}  // namespace GoogleMobileAds.Common

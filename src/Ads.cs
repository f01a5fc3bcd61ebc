/*
 * Shows ads: AdMob banners and interstitials, and Chartboost rewarded videos that lock the song
 * buttons until the video ends. Awake creates one shared interstitial that shows itself whenever
 * it finishes loading, and in the scene named "First" it also shows a banner and an interstitial.
 * ShowVideo plays a cached rewarded video, caches the next one and hooks static handlers that
 * grant a ghiul and re-enable the buttons. All fields are static, so some instance's Awake must
 * run before any static call.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using ChartboostSDK;

public class Ads : MonoBehaviour
{
	private static readonly string ADMOB_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
	private static readonly string ADMOB_INT = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

	private static BannerView bannerView;
	private static AdRequest request;
	private static InterstitialAd interstitial;

	private void Awake()
	{
		interstitial = new InterstitialAd(ADMOB_INT);
		// Because this handler shows the ad on every load, a call to requestInterstitial is enough
		// to show an interstitial once loading completes.
		interstitial.AdLoaded += (sender, args) => interstitial.Show();
		if (Application.loadedLevelName == "First")
		{
			ShowBanner();
			ShowInterstitial();
		}
	}

	public static void requestInterstitial()
	{
		request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public static void ShowBanner()
    {
		bannerView = new BannerView(ADMOB_ID, AdSize.Banner, AdPosition.Bottom);
		request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		bannerView.Show();
	}

	public static void HideBanner()
	{
		// Needs ShowBanner to have run first, since bannerView is only assigned there.
		bannerView.Hide();
		bannerView.Destroy();
	}
	
	public static void ShowInterstitial()
	{
		// Each call builds a new request; the ad shows now if already loaded, else once it loads.
		requestInterstitial();
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
	
	public static void ShowVideo()
	{
        // Returning here, before DisableSongButtons, keeps the buttons usable when no video is
        // cached.
        if (!Chartboost.hasRewardedVideo (CBLocation.Default)) return;
        Chartboost.showRewardedVideo(CBLocation.Default);
        Chartboost.cacheRewardedVideo(CBLocation.Default);
    
		DisableSongButtons();
		// Removing each handler before adding it keeps one subscription however often ShowVideo is
		// called, so one completed video grants one reward.
		Chartboost.didCompleteRewardedVideo -= IncreaseGhiulsAndUnsubscribe;
		Chartboost.didCompleteRewardedVideo += IncreaseGhiulsAndUnsubscribe;
		Chartboost.didCompleteRewardedVideo -= EnableButtonsOnSuccess;
		Chartboost.didCompleteRewardedVideo += EnableButtonsOnSuccess;
        Chartboost.didFailToLoadRewardedVideo -= EnableButtonsOnFailure;
        Chartboost.didFailToLoadRewardedVideo += EnableButtonsOnFailure;
        Chartboost.didDismissRewardedVideo -= EnableButtonsOnDismissOrClose;
        Chartboost.didDismissRewardedVideo += EnableButtonsOnDismissOrClose;
        Chartboost.didCloseRewardedVideo -= EnableButtonsOnDismissOrClose;
        Chartboost.didCloseRewardedVideo += EnableButtonsOnDismissOrClose;
    }

    private static void DisableSongButtons()
    {
        SongButton.clickable = false;
    }

    private static void EnableButtonsOnSuccess(CBLocation location, int reward)
    {
        SongButton.clickable = true;
    }

	private static void EnableButtonsOnFailure(CBLocation location, CBImpressionError error)
	{
		SongButton.clickable = true;
	}

	private static void EnableButtonsOnDismissOrClose(CBLocation location)
	{
		SongButton.clickable = true;
	}

	/// <summary>
	/// Removes itself after one reward; ShowVideo adds it back before the next video.
	/// </summary>
	private static void IncreaseGhiulsAndUnsubscribe(CBLocation location, int reward)
    {
        GhiulManager.IncreaseFromAd();
        Chartboost.didCompleteRewardedVideo -= IncreaseGhiulsAndUnsubscribe;
    }
}

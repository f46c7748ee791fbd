using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using Heyzap;

/// <summary>
/// One for the process, not a scene object: sets up and shows the ads of every network. A rewarded video
/// that the shop asked for pays through PlayerPrefs "coinsViaVideo", which shop.Update credits.
/// </summary>
public class AdsManager {

	static AdsManager instance;

	public static AdsManager Instance {
		get {
			if (instance == null)
				instance = new AdsManager ();
			return instance;
		}
	}

	/// <summary>
	/// Read when the banner is made: true puts it at the top of the screen, false at the bottom.
	/// </summary>
	public static bool BannerAtTop;

	BannerView bannerView;
	InterstitialAd interstitial;
	NativeExpressAdView smallNativeAd, mediumNativeAd, largeNativeAd;
	RewardBasedVideoAd rewardBasedVideo;

	////////////// AdMob //////////////
	public void initAdmobBanner (string id)
	{
		bannerView = new BannerView (id, AdSize.Banner, BannerAtTop ? AdPosition.Top : AdPosition.Bottom);
		bannerView.LoadAd ();
	}

	public void showBanner ()
	{
		if (bannerView != null)
			bannerView.Show ();
	}

	public void hideBanner ()
	{
		if (bannerView != null)
			bannerView.Hide ();
	}

	public void initAdmobInterstitial (string id)
	{
		interstitial = new InterstitialAd (id);
		interstitial.LoadAd ();
	}

	/// <summary>
	/// An interstitial is used once, so the next one is loaded as soon as it has shown.
	/// </summary>
	public void ShowInterstitail ()
	{
		if (interstitial != null && interstitial.IsLoaded ()) {
			interstitial.Show ();
			interstitial.LoadAd ();
		}
	}

	NativeExpressAdView loadNativeAd (string id, int width, int height, AdPosition position)
	{
		NativeExpressAdView nativeAd = new NativeExpressAdView (id, new AdSize (width, height), position);
		nativeAd.LoadAd ();
		return nativeAd;
	}

	public void initSmallNativeAd (string id, int width, int height, AdPosition position)
	{
		smallNativeAd = loadNativeAd (id, width, height, position);
	}

	public void initMediumNativeAd (string id, int width, int height, AdPosition position)
	{
		mediumNativeAd = loadNativeAd (id, width, height, position);
	}

	public void initLargeNativeAd (string id, int width, int height, AdPosition position)
	{
		largeNativeAd = loadNativeAd (id, width, height, position);
	}

	/// <summary>
	/// size is "small", "medium" or "large"; an ad that was never set up shows nothing.
	/// </summary>
	public void showNativeAds (string size)
	{
		if (size == "small" && smallNativeAd != null)
			smallNativeAd.Show ();
		else if (size == "medium" && mediumNativeAd != null)
			mediumNativeAd.Show ();
		else if (size == "large" && largeNativeAd != null)
			largeNativeAd.Show ();
	}

	public void hideSmall ()
	{
		if (smallNativeAd != null)
			smallNativeAd.Hide ();
	}

	public void hideMediumNativeAd ()
	{
		if (mediumNativeAd != null)
			mediumNativeAd.Hide ();
	}

	public void hideLarge ()
	{
		if (largeNativeAd != null)
			largeNativeAd.Hide ();
	}

	public void RequestRewardBasedVideo (string id)
	{
		rewardBasedVideo = RewardBasedVideoAd.Instance;
		rewardBasedVideo.OnAdRewarded -= videoFinished;
		rewardBasedVideo.OnAdRewarded += videoFinished;
		rewardBasedVideo.LoadAd (id);
	}

	public void ShowRewardBasedVideo ()
	{
		if (rewardBasedVideo != null && rewardBasedVideo.IsLoaded ())
			rewardBasedVideo.Show ();
	}

	////////////// Unity Ads //////////////
	public void InitUnityadd (string id)
	{
		Advertisement.Initialize (id);
	}

	public void ShowRewardedUnityADS ()
	{
		if (Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = unityVideoResult;
			Advertisement.Show ("rewardedVideo", options);
		}
	}

	void unityVideoResult (ShowResult result)
	{
		if (result == ShowResult.Finished)
			videoFinished ();
	}

	void showUnityInterstitial ()
	{
		Advertisement.Show ("video", null);
	}

	////////////// Heyzap //////////////
	public void InitHeyzap (string id)
	{
		HeyzapAds.Start (id, HeyzapAds.FLAG_NO_OPTIONS);
	}

	public void initHeyzapRewardedVideoFtn ()
	{
		HZIncentivizedAd.SetFinishedListener (videoFinished);
		HZIncentivizedAd.Fetch ();
	}

	public void heyzapShow ()
	{
		HZInterstitialAd.Show ();
	}

	/// <summary>
	/// A rewarded video is used once, so the next one is fetched as soon as it has shown.
	/// </summary>
	public void showHeyZapMediationVideoAd ()
	{
		if (HZIncentivizedAd.IsAvailable ()) {
			HZIncentivizedAd.Show ();
			HZIncentivizedAd.Fetch ();
		}
	}

	public void showTestSuite ()
	{
		HeyzapAds.ShowMediationTestSuite ();
	}

	////////////// AppLovin //////////////
	public void InitAppLovin (string sdkKey)
	{
		AppLovin.SetSdkKey (sdkKey);
		AppLovin.InitializeSdk ();
		AppLovin.SetRewardListener (videoFinished);
	}

	public void LoadAppLovin ()
	{
		AppLovin.PreloadInterstitial ();
	}

	public void ShowAppLovin ()
	{
		if (AppLovin.HasPreloadedInterstitial ()) {
			AppLovin.ShowInterstitial ();
			AppLovin.PreloadInterstitial ();
		}
	}

	public void LoadApLovinRewardedVideo ()
	{
		AppLovin.LoadRewardedInterstitial ();
	}

	public void ShowApLovinRewardedVideo ()
	{
		if (AppLovin.IsIncentInterstitialReady ()) {
			AppLovin.ShowRewardedInterstitial ();
			AppLovin.LoadRewardedInterstitial ();
		}
	}

	////////////// One network, else the other //////////////
	public void showHeyzapUnity ()
	{
		if (HZInterstitialAd.IsAvailable ())
			heyzapShow ();
		else if (Advertisement.IsReady ())
			showUnityInterstitial ();
	}

	public void showUnityHeyzap ()
	{
		if (Advertisement.IsReady ())
			showUnityInterstitial ();
		else
			heyzapShow ();
	}

	/// <summary>
	/// Every network's rewarded video ends here. Only a video that the shop asked for pays, once.
	/// </summary>
	void videoFinished ()
	{
		if (shop.isShop) {
			shop.isShop = false;
			PlayerPrefs.SetString ("coinsViaVideo", "true");
			PlayerPrefs.Save ();
		}
	}
}

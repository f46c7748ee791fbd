/*
 * Passes inspector-set ad unit IDs, native ad sizes and positions, and SDK keys to the shared
 * AdsManager singleton, then exposes one public method per ad action so buttons or other scripts
 * can show, hide, load or request ads through it. Awake does the whole SDK setup only once,
 * because the static initializeOnce flag is cleared afterwards and nothing in this class sets it
 * back. Two methods load scenes instead of touching ads.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class adInitialize : MonoBehaviour {
	
	[SerializeField]
	private	string BannerId;
	[SerializeField]
	private	string InterstitialId;
	[SerializeField]
	private	string unityid;
	[SerializeField]
	private	string heyzappid;
	[SerializeField]
	private	string admobRewardedVideo;

	public	string smallNativeID;
	public	int smallheight;
	public	int smallwidth;
	public	string mediumNativeID;
	public	int mediumheight;
	public	int mediumwidth;
	public	string largeNativeID;
	public	int largeheight;
	public	int largewidth;

	public AdPosition smallNativePosition;
	public AdPosition mediumNativePosition;
	public AdPosition largeNativePosition;
	[SerializeField]
	private	string AppLovin_sdk_Key="YOUR_APPLOVIN_SDK_KEY";
		
	/// <summary>
	/// Inside the block, BannerAtTop is assigned before the banner is initialized, and both
	/// AppLovin load calls follow InitAppLovin.
	/// </summary>
	void Awake ()
	{	print( name);
		if (initializeOnce ){
			Time.timeScale=1;
			AdsManager.BannerAtTop=true;
			AdsManager.Instance.initAdmobBanner (BannerId);
			AdsManager.Instance.initAdmobInterstitial (InterstitialId);
			
			AdsManager.Instance.initSmallNativeAd(smallNativeID,smallwidth,smallheight,smallNativePosition);
			AdsManager.Instance.initMediumNativeAd(mediumNativeID,mediumwidth,mediumheight,mediumNativePosition);
			AdsManager.Instance.initLargeNativeAd(largeNativeID,largewidth,largeheight,largeNativePosition);
			AdsManager.Instance.InitUnityadd(unityid);

			AdsManager.Instance.InitHeyzap(heyzappid);
			AdsManager.Instance.initHeyzapRewardedVideoFtn();
			
			AdsManager.Instance.InitAppLovin(AppLovin_sdk_Key);
			AdsManager.Instance.LoadAppLovin();
			AdsManager.Instance.LoadApLovinRewardedVideo();

			// Later instances, such as those created when a scene reloads, skip the block because
			// the flag is now false.
			initializeOnce	=false;
		}

	}
	// Use this for initialization
	void Start () {

	}


	/// <summary>
	/// This is the only place admobRewardedVideo is used; Awake does not request a rewarded video.
	/// </summary>
	public void requestAdmobRewarded(){
	AdsManager.Instance.RequestRewardBasedVideo(admobRewardedVideo);
	}

	public	void showAdmobRewarded(){
		AdsManager.Instance.ShowRewardBasedVideo ();
	}
	
	public void enableOguryInterstitial()
		{		
		}
	
		
		
		
		public void hideNativeAd()
		{	
		
		}

		public void hideLargeAd()
		{	
			AdsManager.Instance.hideLarge();
		}
		public void hideSmallNativeAd()
		{	
			AdsManager.Instance.hideSmall();
		}
		public void hideMediumNativeAd()
		{
			AdsManager.Instance.hideMediumNativeAd();
		}
		public void showSmallNativeAd()
		{	
			AdsManager.Instance.showNativeAds("small");
		}
		public void showmediumNativeAd()
		{	
			AdsManager.Instance.showNativeAds("medium");
		}
		public void showlargeNativeAd()
		{	
			AdsManager.Instance.showNativeAds("large");
		}

		public		void showAdmobBanner(){
			AdsManager.Instance.showBanner ();
		}
		public void gvrFtn()
		{
		// Loads the scene at build index 1 through the older Application.LoadLevel API.
		Application.LoadLevel(1);
		}
		public		void hideAdmobBanner(){
			AdsManager.Instance.hideBanner ();
		}
		public void loadAdmobInterstitial(){
			
		}
		public	void showAdmobInterstitial(){
			AdsManager.Instance.ShowInterstitail ();
		}
		
		public void showUnityAD()
		{
			AdsManager.Instance.ShowRewardedUnityADS();
		}
		
		public void showStartApp()
		{

		}
		
		public	void showApplovin(){
			AdsManager.Instance.ShowAppLovin();
		}
		
		public	void loadApplovin(){
			AdsManager.Instance.LoadAppLovin();
		}
		
		public	void showRewardedApplovin(){
			AdsManager.Instance.ShowApLovinRewardedVideo();
		}
		public	void showHeyzap(){
			AdsManager.Instance.heyzapShow();
		}	
		public	void showTestSuite(){
			AdsManager.Instance.showTestSuite();
		}	

	/// <summary>
	/// Static, so the flag survives scene loads and is shared by every adInitialize instance.
	/// </summary>
	public static bool initializeOnce = true;
	/// <summary>
	/// Loads AdScene by name.
	/// </summary>
	public void VSAds()
	{	Application.LoadLevel ("AdScene");

	}

	public	void initAirpush(){

	}
	public	void airpushsmartWallAD(){
	}
	public	void airpushShowAD(){
	}
}

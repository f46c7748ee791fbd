// Stand-in for the AppLovin SDK: set the key, start, preload and show an interstitial and a rewarded
// video that reports when it has been watched. Ads show at once and print one line.
public static class AppLovin
{
	static string sdkKey;
	static bool initialized, interstitialLoaded, rewardedLoaded;
	static System.Action rewardListener;

	public static void SetSdkKey(string key) => sdkKey = key;
	public static void InitializeSdk() => initialized = !string.IsNullOrEmpty(sdkKey);
	public static void SetRewardListener(System.Action listener) => rewardListener = listener;

	public static void PreloadInterstitial() => interstitialLoaded = initialized;
	public static bool HasPreloadedInterstitial() => interstitialLoaded;

	public static void ShowInterstitial()
	{
		if (!interstitialLoaded) return;
		interstitialLoaded = false;
		System.Console.WriteLine("[AppLovin] interstitial shown and closed");
	}

	public static void LoadRewardedInterstitial() => rewardedLoaded = initialized;
	public static bool IsIncentInterstitialReady() => rewardedLoaded;

	public static void ShowRewardedInterstitial()
	{
		if (!rewardedLoaded) return;
		rewardedLoaded = false;
		System.Console.WriteLine("[AppLovin] rewarded video watched to the end");
		rewardListener?.Invoke();
	}
}

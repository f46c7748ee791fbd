// Stand-in for the Heyzap SDK: start, interstitial, rewarded video with a finished callback, and the
// mediation test suite. Ads show at once and print one line.
namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		internal static bool started;

		public static void Start(string publisherId, int options) => started = true;

		public static void ShowMediationTestSuite()
		{
			if (started) System.Console.WriteLine("[Heyzap] mediation test suite shown");
		}
	}

	public static class HZInterstitialAd
	{
		public static bool IsAvailable() => HeyzapAds.started;

		public static void Show()
		{
			if (IsAvailable()) System.Console.WriteLine("[Heyzap] interstitial shown and closed");
		}
	}

	public static class HZIncentivizedAd
	{
		static bool fetched;
		static System.Action finished;

		public static void SetFinishedListener(System.Action listener) => finished = listener;
		public static void Fetch() => fetched = HeyzapAds.started;
		public static bool IsAvailable() => fetched;

		public static void Show()
		{
			if (!fetched) return;
			fetched = false;
			System.Console.WriteLine("[Heyzap] rewarded video watched to the end");
			finished?.Invoke();
		}
	}
}

// Stand-in for the Immersv VR ad SDK: showAd shows its ad and prints one line.
namespace ImmersiveAds
{
	public static class ImmersvAdsInstance
	{
		public static void showAd() => UnityEngine.Debug.Log("[Immersv] ad shown");
	}
}

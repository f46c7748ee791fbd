// Stand-in for the AdMob SDK (GoogleMobileAds.Api): banner, native, interstitial and rewarded-video
// units that load, show and hide. Nothing goes over the network; each shows at once and prints one line.
namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdSize
	{
		public readonly int width, height;
		public AdSize(int width, int height) { this.width = width; this.height = height; }
		public static readonly AdSize Banner = new AdSize(320, 50);
	}

	/// <summary>An ad that stays on screen at its position until hidden.</summary>
	public class BannerView
	{
		readonly string kind;
		readonly AdSize size;
		readonly AdPosition position;
		bool loaded, shown;

		public BannerView(string adUnitId, AdSize size, AdPosition position) : this("banner", size, position, adUnitId) { }

		protected BannerView(string kind, AdSize size, AdPosition position, string adUnitId)
		{
			this.kind = kind; this.size = size; this.position = position;
		}

		public void LoadAd() => loaded = true;

		public void Show()
		{
			if (!loaded || shown) return;
			shown = true;
			System.Console.WriteLine("[AdMob] " + kind + " " + size.width + "x" + size.height + " shown at " + position);
		}

		public void Hide()
		{
			if (!shown) return;
			shown = false;
			System.Console.WriteLine("[AdMob] " + kind + " hidden");
		}
	}

	public class NativeExpressAdView : BannerView
	{
		public NativeExpressAdView(string adUnitId, AdSize size, AdPosition position) : base("native ad", size, position, adUnitId) { }
	}

	/// <summary>A full-screen ad, used once per load.</summary>
	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) { }
		public void LoadAd() => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			System.Console.WriteLine("[AdMob] interstitial shown and closed");
		}
	}

	/// <summary>A video that rewards the player when watched to the end; used once per load.</summary>
	public class RewardBasedVideoAd
	{
		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd();
		public event System.Action OnAdRewarded;
		bool loaded;

		public void LoadAd(string adUnitId) => loaded = true;
		public bool IsLoaded() => loaded;

		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			System.Console.WriteLine("[AdMob] rewarded video watched to the end");
			OnAdRewarded?.Invoke();
		}
	}
}

// Stand-in for the phone's in-app store, the billing service that InappPurchases buys through. Every
// purchase answers unpaid; only a test's own call to PayNextPurchase makes the next one pay.
namespace Store
{
	public static class InAppStore
	{
		static bool payNext;

		/// <summary>For tests only.</summary>
		public static void PayNextPurchase() => payNext = true;

		/// <summary>Answers whether the purchase was paid.</summary>
		public static void Purchase(string productId, System.Action<string, bool> onResult)
		{
			bool paid = payNext;
			payNext = false;
			UnityEngine.Debug.Log("[Store] " + productId + (paid ? " paid" : " not paid"));
			onResult(productId, paid);
		}
	}
}

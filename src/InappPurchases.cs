using UnityEngine;
using Store;

/// <summary>
/// Buys the shop's coin packs through the phone's store; a paid pack sets the flag that shop.Update
/// credits.
/// </summary>
public class InappPurchases : MonoBehaviour {

	public void Purchase(string productId)
	{
		InAppStore.Purchase(productId, OnPurchaseResult);
	}

	void OnPurchaseResult(string productId, bool paid)
	{
		if (!paid)
			return;
		if (productId == "coins_8k")
			PlayerPrefs.SetString("Get_Coins", "true");
		else if (productId == "coins_12k")
			PlayerPrefs.SetString("Get_sack", "true");
		else if (productId == "coins_18k")
			PlayerPrefs.SetString("Get_chest", "true");
		PlayerPrefs.Save();
	}
}

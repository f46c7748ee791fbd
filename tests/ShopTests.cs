/*
 * Exercises the shop scene: Open starts a fresh run and loads Shop directly, skipping the splash.
 * Clicks name a shop method, and some add an item object name as argument. Results are read from
 * shop's public fields, via Session.Find and reflection, and from PlayerPrefs coin totals and
 * ownership keys, printed store and ad lines, and the scene reached on leaving.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Find fetches the live shop component by type name on every access.
	/// </summary>
	static shop Shop => Session.Find<shop>();
	/// <summary>
	/// GetField without binding flags finds only public instance fields, so an unknown or private
	/// name gives null and this throws.
	/// </summary>
	static GameObject Part(string field) => (GameObject)typeof(shop).GetField(field).GetValue(Shop);
	static string Price => Shop.priceText.text;

	static Session Open(params string[] prefs)
	{
		var game = new Session(prefs);
		// The 0.1 second wait lets the shop set itself up before the first click.
		game.Do("load Shop", "wait 0.1");
		return game;
	}

	[Fact]
	public void EachItemShowsItsModelPriceLockAndHighlight()
	{
		var game = Open();
		// Each row is the click method, the item object passed as its argument, the model field,
		// the expected price text and the lock field.
		string[][] items =
		{
			new[] { "boy_Func", "boyfirst", "boych", "8000", "boyLock" }, new[] { "male_Func", "male", "malech", "12000", "maleLock" },
			new[] { "female_Func", "female", "femalech", "16000", "femaleLock" }, new[] { "lifeBoat_Func", "lifeTubefirst", "lifeTube", "5000", "boatLock" },
			new[] { "fish_Func", "fish", "fish", "10000", "fishLock" }, new[] { "seashell_func", "sea shell", "seaShell", "8000", "shellLock" },
			new[] { "coins_func", "coinsPACKfirst", "coinpack", "0.99", "coinLock" }, new[] { "sack_func", "SACK", "sackpack", "1.99", "sackLock" },
			new[] { "chest_func", "chest", "chestpack", "2.99", "chestLock" }
		};
		string previous = null;
		foreach (string[] item in items)
		{
			game.Do("click shop." + item[0] + " " + item[1], "wait 0.1");
			Assert.True(Part(item[2]).activeSelf, item[2]);
			Assert.Equal(item[3], Price);
			Assert.True(Part(item[4]).activeSelf, item[4]);
			// The highlight object is the item name plus " selected"; the previous item's
			// highlight must be hidden, so only one shows at a time.
			Assert.True(Session.Shown(item[1] + " selected"));
			if (previous != null) Assert.False(Session.Shown(previous + " selected"));
			previous = item[1];
		}
	}

	[Fact]
	public void PanelButtonsSwitchBetweenRidersBoatsAndCoins()
	{
		var game = Open();
		// A panel button also selects that panel's first item, so the price changes to 5000 here.
		game.Do("click shop.lifeBoatbtn_func lifeTubefirst");
		Assert.True(Shop.lifeBoat_Panel.activeSelf && Shop.SeaItems.activeSelf && !Shop.banda_Panel.activeSelf);
		Assert.Equal("5000", Price);
		game.Do("click shop.coinspackbtn_Func coinsPACKfirst");
		Assert.True(Shop.coins_Panel.activeSelf && Shop.CoinItems.activeSelf && !Shop.lifeBoat_Panel.activeSelf);
		game.Do("click shop.banda_func boyfirst");
		Assert.True(Shop.banda_Panel.activeSelf && Shop.chracterItems.activeSelf && !Shop.coins_Panel.activeSelf);
		Assert.Equal("8000", Price);
	}

	[Fact]
	public void BuyingTakesThePriceAndEquippingChoosesTheRider()
	{
		var game = Open("TotalCoins=20000");
		// 20000 coins less the male rider's 12000 leaves 8000.
		game.Do("click shop.male_Func male", "click shop.Buy_Func");
		Assert.Equal(8000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("true", PlayerPrefs.GetString("myMale"));
		Assert.True(Shop.equipBtn.activeSelf && !Shop.buyBtn.activeSelf && !Shop.maleLock.activeSelf);
		game.Do("click shop.is_Equipped");
		Assert.Equal(2, PlayerPrefs.GetInt("Player"));
		Assert.True(Shop.equippedBtn.activeSelf && !Shop.equipBtn.activeSelf);

		// The sea shell costs 8000, taking the remaining 8000 to 0, and equipping it saves
		// lifeBoatt as 2.
		game.Do("click shop.lifeBoatbtn_func lifeTubefirst", "click shop.seashell_func sea shell", "click shop.Buy_Func", "click shop.is_Equipped");
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(2, PlayerPrefs.GetInt("lifeBoatt"));

		// GamePlay reads the saved rider and boat choices and shows male and boat_2.
		game.Do("load GamePlay", "wait 0.1");
		Assert.True(Session.Shown("male") && Session.Shown("boat_2"));
	}

	[Fact]
	public void WithTooFewCoinsTheGetCoinsPanelOpensAndNothingIsBought()
	{
		var game = Open("TotalCoins=9000");
		// The female rider costs 16000, more than the 9000 held, so the buy is refused.
		game.Do("click shop.female_Func female", "click shop.Buy_Func");
		Assert.True(Shop.getCoins_Panel.activeSelf);
		Assert.Equal(9000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.False(PlayerPrefs.HasKey("myGirl"));
		Assert.True(Shop.buyBtn.activeSelf && Shop.femaleLock.activeSelf);
		game.Do("click shop.cancel_Btn");
		Assert.False(Shop.getCoins_Panel.activeSelf);
	}

	[Fact]
	public void CoinPacksAskTheStoreAndOnlyAPaidPurchaseCredits()
	{
		var game = Open();
		// Unless PayNextPurchase was called, the store reports the purchase as not paid and no
		// coins are added.
		Assert.Contains("[Store] coins_8k not paid", game.Do("click shop.coinspackbtn_Func coinsPACKfirst", "click shop.Buy_Func", "wait 0.1"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));

		// PayNextPurchase covers one purchase only, so it is called again before the sack.
		Store.InAppStore.PayNextPurchase();
		Assert.Contains("[Store] coins_18k paid", game.Do("click shop.chest_func chest", "click shop.Buy_Func", "wait 0.5"));
		Assert.Equal(18000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.False(Shop.chestLock.activeSelf);
		Store.InAppStore.PayNextPurchase();
		game.Do("click shop.sack_func SACK", "click shop.Buy_Func", "wait 0.5");
		// 18000 from the chest plus 12000 from the sack gives 30000.
		Assert.Equal(30000, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void AWatchedVideoPaysAThousandCoinsFromUnityAdsOrElseHeyzap()
	{
		var game = Open();
		Assert.Contains("[Unity Ads] rewardedVideo watched", game.Do("click shop.Get_coins", "wait 0.1"));
		Assert.Equal(1000, PlayerPrefs.GetInt("TotalCoins"));

		// With no Unity Ads fill, the video comes from the fallback network; the reward is still
		// 1000, so 1000 + 1000 = 2000, shown in the coin text as well.
		Advertisement.noFill = true;
		Assert.Contains("[Heyzap] rewarded video watched", game.Do("click shop.Get_coins", "wait 0.1"));
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("2000", Shop.totalcointext.text);
	}

	[Fact]
	public void BackNextAndEscapeLeaveForTheMainMenu()
	{
		var game = Open();
		game.Do("click shop.back_Func");
		Assert.Equal("mainMenu", Session.Scene);
		// next_Func returns to the main menu with the level screen already open.
		game.Do("load Shop", "wait 0.1", "click shop.next_Func", "wait 0.1");
		Assert.Equal("mainMenu", Session.Scene);
		Assert.True(Session.Shown("levelScreenpanel"));
		game.Do("load Shop", "wait 0.1", "key Escape");
		Assert.Equal("mainMenu", Session.Scene);
	}
}

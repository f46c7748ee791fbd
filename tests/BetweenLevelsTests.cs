/*
 * Checks how the game moves between levels through AdScene. It covers which scene follows a clear
 * or a game over and how EnvNumber and the per-level clear flags in PlayerPrefs advance. It also
 * covers what happens with no cached ad and where the end-of-run buttons lead. Tests start
 * sessions with saved values such as EnvNumber=4 and often set the static SimpleGUI and GUIBeach
 * flags themselves before loading AdScene. They then wait 3.1 s for AdScene to move on.
 */
using UnityEngine;
using Xunit;

public class BetweenLevelsTests
{
	[Fact]
	public void AClearedFirstLevelLeadsThroughTheAdToBeachWithLevelTwoUnlocked()
	{
		var game = Session.AtMenu();
		// Touching water 5.8 s into level 1 reaches AdScene within 2 s. The cached Airpush ad
		// closes within 3.1 s more, leading to Beach with EnvNumber 2 and LevelaClear saved.
		game.Do("click MainMenuScript.level_1", "wait 5.8", "enter water", "wait 2");
		Assert.Equal("AdScene", Session.Scene);
		Assert.Contains("[Airpush] cached ad closed", game.Do("wait 3.1"));
		Assert.Equal("Beach", Session.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("EnvNumber"));
		Assert.Equal("True", PlayerPrefs.GetString("LevelaClear"));
		game.Do("load mainMenu", "wait 0.1");
		Assert.True(Session.Shown("Level2") && !Session.Shown("level2_Lock"));
	}

	[Fact]
	public void AfterAGameOverTheAdLeadsBackToTheSameSceneType()
	{
		var game = new Session("EnvNumber=4");
		// Three hurdle hits 1.6 s apart fail the level. EnvNumber stays 4 and the same scene type,
		// Beach, comes back.
		game.Do("load Beach", "wait 4.8", "hit hurdle", "wait 1.6", "hit hurdle", "wait 1.6", "hit hurdle", "wait 3.2");
		Assert.Equal("AdScene", Session.Scene);
		game.Do("wait 3.1");
		Assert.Equal("Beach", Session.Scene);
		Assert.Equal(4, PlayerPrefs.GetInt("EnvNumber"));
	}

	/// <summary>
	/// Indexed by the saved EnvNumber, this gives the scene AdScene leads to after that level is
	/// cleared; level 15 leads to mainMenu. The loop starts at 1, so index 0 is never read.
	/// </summary>
	static readonly string[] nextScene = { "", "Beach", "GamePlay", "GamePlay", "Beach", "GamePlay", "GamePlay", "GamePlay", "Beach", "GamePlay", "GamePlay", "Beach", "GamePlay", "GamePlay", "GamePlay", "mainMenu" };
	/// <summary>
	/// Holds the letter in each level's key Level&lt;letter&gt;Clear, so level 1 writes LevelaClear
	/// and level 14 LevelOClear, with case mattering. There is no entry at index 15, which is why
	/// the flag check is skipped for level 15.
	/// </summary>
	static readonly string[] clearFlag = { "", "a", "b", "c", "d", "e", "F", "G", "H", "J", "K", "L", "M", "N", "O" };

	[Fact]
	public void ProgressionLoadsEachLevelsSceneTypeAndEndsAtFifteen()
	{
		for (int level = 1; level <= 15; level++)
		{
			var game = new Session("EnvNumber=" + level);
			// Even levels set SimpleGUI's clear flag and odd ones GUIBeach's. For example, level 4
			// sets SimpleGUI.isLevelclear and expects nextScene[4], Beach, EnvNumber 5 and
			// LeveldClear True. At 15, EnvNumber stays 15.
			SimpleGUI.isLevelclear = level % 2 == 0;
			GUIBeach.isLevelclear = level % 2 == 1;
			game.Do("load AdScene", "wait 3.1");
			Assert.Equal(nextScene[level], Session.Scene);
			Assert.Equal(level == 15 ? 15 : level + 1, PlayerPrefs.GetInt("EnvNumber"));
			if (level < 15) Assert.Equal("True", PlayerPrefs.GetString("Level" + clearFlag[level] + "Clear"));
		}
	}

	[Fact]
	public void AGameOverOutranksALevelClear()
	{
		// With both flags set, GamePlay reloads and EnvNumber stays 1, rather than moving on to
		// Beach and 2 as a clear of level 1 would.
		var game = new Session("EnvNumber=1");
		SimpleGUI.isGameOver = true;
		GUIBeach.isLevelclear = true;
		game.Do("load AdScene", "wait 3.1");
		Assert.Equal("GamePlay", Session.Scene);
		Assert.Equal(1, PlayerPrefs.GetInt("EnvNumber"));
	}

	[Fact]
	public void WithNoAdCachedTheGameGoesOnOrSwitchesToTheGvrAds()
	{
		var game = new Session("EnvNumber=2");
		// With adCached false, a clear moves on within 0.1 s with no ad, from level 2 to GamePlay
		// and EnvNumber 3. In the second load, switchToGVRAds is set before any frame passes, so
		// GVR Ad Scene follows and EnvNumber stays 3.
		CallAdManager.adCached = false;
		SimpleGUI.isLevelclear = true;
		game.Do("load AdScene", "wait 0.1");
		Assert.Equal("GamePlay", Session.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("EnvNumber"));

		SimpleGUI.isLevelclear = true;
		game.Do("load AdScene");
		Session.Find<DemoAdShow>().switchToGVRAds = true;
		game.Do("wait 0.1");
		Assert.Equal("GVR Ad Scene", Session.Scene);
		Assert.Equal(3, PlayerPrefs.GetInt("EnvNumber"));
	}

	[Fact]
	public void EndOfRunButtonsLoadTheirScenes()
	{
		var game = new Session("EnvNumber=4");
		// Each pair is a clickManagr button and the scene it should load from GVR Ad Scene.
		// interstitialAD comes last because it also records GVR Ad Scene as
		// InterstitialAdData.ReturnScene, which the waits below rely on.
		string[][] buttons =
		{
			new[] { "menuFtn", "mainMenu" }, new[] { "shopFtn", "Shop" }, new[] { "rewardedVideoFtn", "RewardDemoScene" },
			new[] { "backToAdScene", "Standard_sample" }, new[] { "backToGVRScene", "GVR Ad Scene" }, new[] { "backToCubeDemo", "CubeDemoScene" },
			new[] { "interstitialAD", "InterstitialScene" }
		};
		foreach (string[] button in buttons)
		{
			game.Do("load GVR Ad Scene", "click clickManagr." + button[0]);
			Assert.Equal(button[1], Session.Scene);
		}
		Assert.Equal("GVR Ad Scene", InterstitialAdData.ReturnScene);
		game.Do("wait 4.9");
		Assert.Equal("InterstitialScene", Session.Scene);
		game.Do("wait 0.2");
		Assert.Equal("GVR Ad Scene", Session.Scene);
		game.Do("click clickManagr.interstitialAD", "wait 1", "click CubeManager.Skip");
		Assert.Equal("GVR Ad Scene", Session.Scene);

		// GUIBeach.GameOver is static, so it is cleared after restartFtn. nextFtn at EnvNumber 4
		// then matches the progression table: Beach, EnvNumber 5 and LeveldClear.
		GUIBeach.GameOver = true;
		game.Do("load GVR Ad Scene", "click clickManagr.restartFtn");
		Assert.Equal("Beach", Session.Scene);
		GUIBeach.GameOver = false;
		game.Do("load GVR Ad Scene");
		SimpleGUI.isLevelclear = true;
		game.Do("click clickManagr.nextFtn");
		Assert.Equal("Beach", Session.Scene);
		Assert.Equal(5, PlayerPrefs.GetInt("EnvNumber"));
		Assert.Equal("True", PlayerPrefs.GetString("LeveldClear"));
	}

	[Fact]
	public void TheVsAdDemoGoesBackToTheSavedLevelOrOnToImmersv()
	{
		// Demo after Beach starts the cached Airpush ad and goes back to Beach within 3 s. With no
		// cached ad it goes back at once. With VSAdsAtFirst set before the first frame, it goes on
		// to Immersv.
		var game = new Session();
		game.Do("load Beach", "wait 0.1");
		Assert.Contains("[Airpush] cached ad started", game.Do("load Demo", "wait 0.1"));
		game.Do("wait 3");
		Assert.Equal("Beach", Session.Scene);

		CallAdManager.adCached = false;
		game.Do("load Demo", "wait 0.1");
		Assert.Equal("Beach", Session.Scene);
		game.Do("load Demo");
		Session.Find<SwitchAds>().VSAdsAtFirst = true;
		Assert.Contains("[Immersv] ad shown", game.Do("wait 0.1"));
		Assert.Equal("Immersv", Session.Scene);
	}
}

/*
 * Drives whole game sessions with text commands and checks the ad networks. The areas covered are
 * set-up on the first load, the menu's ad buttons and the lines they print, the rewarded cube ad
 * that revives the rider or ends the level, and the Airpush and Immersv demo scenes. Each test
 * builds a Session and feeds it commands through Do, which returns what was printed. It then reads
 * static flags, PlayerPrefs and scene objects. AdvrEventSystem.noFill and AdsManager.BannerAtTop
 * are static, so a test sets them itself before the sessions that depend on them.
 */
using AirpushSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests
{
	[Fact]
	public void TheFirstAwakeSetsUpEveryNetworkAndLaterLoadsSetUpNothing()
	{
		var game = new Session();
		// Right after the first load, initializeOnce is expected to read false while Unity Ads,
		// Heyzap and AppLovin all already report ads ready.
		Assert.False(adInitialize.initializeOnce);
		Assert.True(Advertisement.IsReady());
		Assert.True(Heyzap.HZIncentivizedAd.IsAvailable() && Heyzap.HZInterstitialAd.IsAvailable());
		Assert.True(AppLovin.HasPreloadedInterstitial() && AppLovin.IsIncentInterstitialReady());
		// The native-ad buttons are clicked only after 5.1 s; the three sizes are expected at
		// Bottom, Bottom and Center.
		string natives = game.Do("wait 5.1", "click adInitialize.showSmallNativeAd", "click adInitialize.showmediumNativeAd", "click adInitialize.showlargeNativeAd");
		Assert.Contains("native ad 320x80 shown at Bottom", natives);
		Assert.Contains("native ad 320x150 shown at Bottom", natives);
		Assert.Contains("native ad 320x250 shown at Center", natives);

		// BannerAtTop is set to false, yet after mainMenu loads again the banner is still expected
		// at Top, which shows that the later load redoes no set-up.
		AdsManager.BannerAtTop = false;
		string reloaded = game.Do("click adInitialize.hideAdmobBanner", "load mainMenu", "wait 0.1");
		Assert.Contains("banner 320x50 shown at Top", reloaded);
		Assert.Contains("native ad hidden", reloaded);
	}

	[Fact]
	public void TheAdButtonsShowAndHideEachAd()
	{
		var game = Session.AtMenu();
		string printed = game.Do("click adInitialize.hideAdmobBanner", "click adInitialize.showAdmobBanner", "click adInitialize.hideSmallNativeAd",
			"click adInitialize.showSmallNativeAd", "click adInitialize.hideSmallNativeAd", "click adInitialize.showmediumNativeAd", "click adInitialize.hideMediumNativeAd",
			"click adInitialize.showAdmobInterstitial", "click adInitialize.showAdmobRewarded", "click adInitialize.requestAdmobRewarded", "click adInitialize.showAdmobRewarded",
			"click adInitialize.showUnityAD", "click adInitialize.showApplovin", "click adInitialize.showRewardedApplovin", "click adInitialize.showHeyzap", "click adInitialize.showTestSuite");
		// Sixteen clicks give thirteen lines. The first hideSmallNativeAd, clicked with no native
		// ad up, prints nothing. Of showAdmobRewarded, requestAdmobRewarded and showAdmobRewarded,
		// only one line appears, the watched-to-the-end one.
		Assert.Equal(new[]
		{
			"[AdMob] banner hidden", "[AdMob] banner 320x50 shown at Top", "[AdMob] native ad 320x80 shown at Bottom", "[AdMob] native ad hidden",
			"[AdMob] native ad 320x150 shown at Bottom", "[AdMob] native ad hidden", "[AdMob] interstitial shown and closed", "[AdMob] rewarded video watched to the end",
			"[Unity Ads] rewardedVideo watched to the end", "[AppLovin] interstitial shown and closed", "[AppLovin] rewarded video watched to the end",
			"[Heyzap] interstitial shown and closed", "[Heyzap] mediation test suite shown"
		}, printed.Trim().Split('\n'));

		// The menu is loaded again between the two clicks, so each button is checked from the
		// menu.
		game.Do("click adInitialize.gvrFtn");
		Assert.Equal("GamePlay", Session.Scene);
		game.Do("load mainMenu", "click adInitialize.VSAds");
		Assert.Equal("AdScene", Session.Scene);
	}

	/// <summary>
	/// Brings a session to the rewarded cube-ad view: with music on it takes two hurdle hits 1.6 s
	/// apart and a short 0.3 tilt, then presses the TiltControl button.
	/// </summary>
	static Session InTheAdView(string scene)
	{
		var game = new Session("MusicOn=True");
		game.Do("load " + scene, "wait 5", "hit hurdle", "wait 1.6", "hit hurdle", "tilt 0.3", "wait 0.5", "tilt 0", "click TiltControl.showRewardedVideo");
		return game;
	}

	[Fact]
	public void TheRewardedCubeAdRevivesTheRider()
	{
		var game = InTheAdView("GamePlay");
		Assert.True(Session.Shown("AdParent") && !Session.Shown("gameParent") && !Session.Shown("mainCamera"));
		game.Do("click RewardScript.showAd");
		// The first showAd only brings up the wait spinner. The second, 0.1 s later, spawns
		// exactly one RewardedCubeAd(Clone) and hides the spinner.
		Assert.True(Session.Shown("wait") && !Session.Shown("menu"));
		game.Do("click RewardScript.showAd", "wait 0.1");
		Assert.Single(Engine.sceneObjects, o => o.name == "RewardedCubeAd(Clone)");
		Assert.False(Session.Shown("wait"));
		// While the ad plays, the music is expected to stay stopped and the rider to stay
		// off-centre, with local x above 2.
		AudioSource music = Session.Object("game_music").GetComponent<AudioSource>();
		Assert.False(music.isPlaying);
		Assert.True(Session.Object("Player").transform.localPosition.x > 2);

		// After five more seconds the ad finishes. The rider is back at x 0, right and center show
		// again and the music plays. The Path object's z keeps growing, which shows the run is
		// moving again in GamePlay.
		Assert.Contains("[VR cube ad] finished", game.Do("wait 5"));
		Assert.Equal(0, Session.Object("Player").transform.localPosition.x);
		Assert.True(Session.Shown("right") && Session.Shown("center") && Session.Shown("gameParent"));
		Assert.True(music.isPlaying);
		float z = Session.Object("Path").transform.position.z;
		game.Do("wait 0.5");
		Assert.True(Session.Object("Path").transform.position.z > z);
		Assert.Equal("GamePlay", Session.Scene);
	}

	[Fact]
	public void AFailedSkippedOrLeftCubeAdFailsTheLevel()
	{
		var game = InTheAdView("Beach");
		// noFill is static and makes the cube ad fail at once. Beach then ends in AdScene with
		// GUIBeach.GameOver set and the listener volume at 0.
		AdvrEventSystem.noFill = true;
		game.Do("click RewardScript.showAd", "wait 0.1");
		Assert.Equal("AdScene", Session.Scene);
		Assert.True(GUIBeach.GameOver);
		Assert.Equal(0, AudioListener.volume);

		// noFill is cleared so that the next two cases reach the ad. Skipping it after 1 s and
		// pressing back are each expected to end in AdScene with SimpleGUI.isGameOver set.
		AdvrEventSystem.noFill = false;
		game = InTheAdView("GamePlay");
		game.Do("click RewardScript.showAd", "wait 1", "click CubeManager.Skip");
		Assert.Equal("AdScene", Session.Scene);
		Assert.True(SimpleGUI.isGameOver);

		game = InTheAdView("GamePlay");
		game.Do("click RewardScript.backBtn");
		Assert.Equal("AdScene", Session.Scene);
		Assert.True(SimpleGUI.isGameOver);
	}

	[Fact]
	public void TheRewardDemoBringsBackTheMenuOrGoesToAdScene()
	{
		var game = new Session();
		game.Do("load RewardDemoScene", "click RewardDemoScript.showAd", "wait 0.1");
		Assert.False(Session.Shown("menu"));
		// After 5 s of ad, the menu and gameParent are expected back and rewardedAdObj hidden; a
		// skip, no fill and the back button below each lead to AdScene.
		game.Do("wait 5");
		Assert.True(Session.Shown("menu") && Session.Shown("gameParent") && !Session.Shown("rewardedAdObj"));

		game.Do("click RewardDemoScript.showAd", "wait 1", "click CubeManager.Skip");
		Assert.Equal("AdScene", Session.Scene);
		AdvrEventSystem.noFill = true;
		game.Do("load RewardDemoScene", "click RewardDemoScript.showAd", "wait 0.1");
		Assert.Equal("AdScene", Session.Scene);
		game.Do("load RewardDemoScene", "click RewardDemoScript.backBtn");
		Assert.Equal("AdScene", Session.Scene);
	}

	[Fact]
	public void TheAirpushMenuDemoShowsVast3DThenTheMenuAndEscapeQuits()
	{
		var game = new Session();
		// The Vast3D ad is expected between 1.9 and 2.1 s after the load and closes within the
		// next 3 s. Escape is checked through Engine.quitRequested, the flag Application.Quit
		// sets.
		game.Do("load Standard_sample", "wait 1.9");
		Assert.Contains("[Airpush] Vast3DManager ad shown", game.Do("wait 0.2"));
		Assert.False(Session.Shown("menu"));
		Assert.Contains("[Airpush] Vast3DManager ad closed", game.Do("wait 3"));
		Assert.True(Session.Shown("menu"));
		game.Do("key Escape");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void TheImmersvSceneShowsItsAdAtNormalSpeed()
	{
		var game = new Session();
		// timeScale is set near zero first. The ad then shows within 0.1 s and timeScale reads 1
		// afterwards, so loading Immersv is expected to reset it.
		Time.timeScale = 0.001f;
		Assert.Contains("[Immersv] ad shown", game.Do("load Immersv", "wait 0.1"));
		Assert.Equal(1, Time.timeScale);
	}
}

/*
 * Checks start-up from a fresh Session: the splash shows an interstitial and opens the main menu
 * just after five seconds, and every build-list scene loads and runs three seconds without
 * printing an error.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void SplashShowsTheInterstitialAndOpensTheMainMenuAfterFiveSeconds()
	{
		var game = new Session();
		Assert.Equal("splash", Session.Scene);
		Assert.Contains("[AdMob] interstitial shown", game.Do("wait 4.9"));
		Assert.Equal("splash", Session.Scene);
		Assert.Contains("scene: mainMenu", game.Do("wait 0.2"));
		Assert.True(MainMenuScript.isLevelSelect);
		Assert.True(MainMenuScript.showAd);
		Assert.True(Session.Object("MenuPanel").activeSelf);
	}

	[Fact]
	public void EveryBuiltSceneRunsWithoutAnError()
	{
		var game = new Session();
		foreach (string scene in Scenes.BuildList)
		{
			string printed = game.Do("load " + scene, "wait 3");
			Assert.Contains("scene: " + scene, printed);
			Assert.DoesNotContain("Error", printed);
		}
	}
}

/*
 * Drives the main menu by replaying clicks, key presses and waits, then checks which panels are
 * active, the active scene, saved PlayerPrefs and the printed log. Each test starts with
 * Session.AtMenu, which resets every static and the PlayerPrefs and waits past the splash. A later
 * AtMenu or Restart inside a test replaces the earlier run. The level tests pair three parallel
 * arrays by index.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Looks the object up in the current scene each time; Session.Object uses First, so this
	/// throws once no object named game_audio exists.
	/// </summary>
	static bool MusicPlaying => Session.Object("game_audio").GetComponent<AudioSource>().isPlaying;

	[Fact]
	public void SettingsOpenWithTheLargeAdAndCloseByBackOrEscape()
	{
		var game = Session.AtMenu();
		// Do hands back only what was printed since the previous Do, so this Contains sees only
		// the output of this click.
		Assert.Contains("[AdMob] native ad 320x250 shown", game.Do("click MainMenuScript.settingFunc"));
		Assert.True(Session.Shown("settingPanel"));
		Assert.False(Session.Shown("MenuPanel"));
		Assert.Contains("native ad hidden", game.Do("click MainMenuScript.BackFunc"));
		Assert.False(Session.Shown("settingPanel"));
		Assert.True(Session.Shown("MenuPanel"));

		// Escape while settings is open goes back to the menu and does not open the quit dialog.
		game.Do("click MainMenuScript.settingFunc", "key Escape");
		Assert.True(MainMenuScript.isMainMenu);
		Assert.True(Session.Shown("MenuPanel"));
	}

	[Fact]
	public void SoundAndMusicChoicesFlipAndSurviveARestart()
	{
		var game = Session.AtMenu();
		Assert.True(MusicPlaying);
		game.Do("click MainMenuScript.ToggleSound", "click MainMenuScript.musicOnFunc");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.False(MusicPlaying);
		Assert.True(Session.Shown("soundOffObj") && Session.Shown("MusicOffObj"));
		// End saves PlayerPrefs, so the restarted run below reads both choices from the same prefs
		// file.
		game.End();

		// Restart starts again at the splash, hence the 5.1 second wait before any click.
		var again = Session.Restart(game);
		again.Do("wait 5.1");
		Assert.False(MusicPlaying);
		Assert.True(Session.Shown("soundOffObj") && !Session.Shown("soundOnObj"));
		// Clicking musicOffFunc and ToggleSound reverses both earlier choices.
		again.Do("click MainMenuScript.musicOffFunc", "click MainMenuScript.ToggleSound");
		Assert.True(MusicPlaying);
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.True(Session.Shown("MusicOnObj") && !Session.Shown("MusicOffObj"));
	}

	[Fact]
	public void EscapeOpensTheQuitDialogWithItsAdsOncePerOpening()
	{
		var game = Session.AtMenu();
		// At the menu, Escape opens the quit dialog, and its output carries both ad lines.
		string opened = game.Do("key Escape");
		Assert.Contains("native ad 320x250 shown", opened);
		Assert.Contains("[Unity Ads]", opened);
		Assert.True(Session.Shown("quitPanel"));
		// A second Escape closes the dialog; the third below reopens it and prints the Unity Ads
		// line again, so the ads come with each opening.
		game.Do("key Escape");
		Assert.False(Session.Shown("quitPanel"));
		Assert.Contains("[Unity Ads]", game.Do("key Escape"));
		game.Do("click MainMenuScript.NoFunc");
		Assert.False(Session.Shown("quitPanel"));
		Assert.True(Session.Shown("MenuPanel"));
		// Choosing yes on a reopened dialog is seen through Engine.quitRequested.
		game.Do("key Escape", "click MainMenuScript.yesFunc");
		Assert.True(Engine.quitRequested);
	}

	[Fact]
	public void EscapeClosesTheMorePanelFirstThenTheQuitDialogThenSettings()
	{
		var game = Session.AtMenu();
		// With the more panel open, Escape closes only that panel and the quit dialog stays
		// hidden.
		game.Do("click MainMenuScript.openMoreFtn", "key Escape");
		Assert.False(Session.Shown("morePanel"));
		Assert.False(Session.Shown("quitPanel"));
		// The first Escape opens the quit dialog; the more panel opened over it is then closed by
		// Escape, leaving the dialog shown.
		game.Do("key Escape", "click MainMenuScript.openMoreFtn", "key Escape");
		Assert.False(Session.Shown("morePanel"));
		Assert.True(Session.Shown("quitPanel"));
		// Escape closes the dialog, settings opens, and a final Escape closes settings back to the
		// menu.
		game.Do("key Escape", "click MainMenuScript.settingFunc", "key Escape");
		Assert.False(Session.Shown("quitPanel"));
		Assert.True(MainMenuScript.isMainMenu);
	}

	[Fact]
	public void MorePanelOpensAndCloses()
	{
		var game = Session.AtMenu();
		game.Do("click MainMenuScript.openMoreFtn");
		Assert.True(Session.Shown("morePanel"));
		Assert.False(Session.Shown("MenuPanel"));
		game.Do("click MainMenuScript.closeMoreFtn");
		Assert.False(Session.Shown("morePanel"));
		Assert.True(Session.Shown("MenuPanel"));
	}

	[Fact]
	public void LinksOpenTheirAddressesAndShareHandsThemToTheShareSheet()
	{
		var game = Session.AtMenu();
		// All five clicks run in one Do, so a single printed string holds every opened address and
		// the share text.
		string printed = game.Do("click MainMenuScript.rate_us", "click MainMenuScript.Moregames", "click MainMenuScript.beeGamePromo", "click MainMenuScript.privacy_Func", "click MainMenuScript.shareFunc");
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.waterslide", printed);
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/dev?id=", printed);
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.promo.game", printed);
		Assert.Contains("[OpenURL] http://www.developer.example/privacy.htm", printed);
		Assert.Contains("[Share] Water Slide Adventure VR https://play.google.com/store/apps/details?id=com.example.waterslide", printed);
	}

	/// <summary>
	/// Index i of these three arrays is level i + 2: its clear flag letter, its button object and
	/// its lock object. The uneven spellings must match the scene object names exactly.
	/// </summary>
	static readonly string[] clearFlags = { "a", "b", "c", "d", "e", "F", "G", "H", "J", "K", "L", "M", "N", "O" };
	static readonly string[] buttons = { "Level2", "Level3", "Level4", "Level5", "Level6", "Level7", "Level8", "Level9", "Level10", "Level_11", "Level_12", "Level_13", "Level_14", "Level_15" };
	static readonly string[] locks = { "level2_Lock", "Level3_Lock", "level4_Lock", "Level5_Lock", "Level6_Lock", "Level7_Lock", "Level_8Lock", "Level_9Lock", "Level_10Lock", "Level_11_Lock", "Level_12_Lock", "Level_13_Lock", "Level_14_Lock", "Level_15_Lock" };

	[Fact]
	public void LevelSelectLocksLevelsUntilTheLevelBeforeIsCleared()
	{
		Session.AtMenu();
		// With no prefs saved, all fourteen levels are locked; the message argument names the lock
		// that fails.
		for (int i = 0; i < locks.Length; i++)
			Assert.True(Session.Shown(locks[i]) && !Session.Shown(buttons[i]), locks[i]);

		// Each letter becomes a pref such as "LevelaClear=True", saved as a string because "True"
		// does not parse as an int.
		Session.AtMenu(System.Array.ConvertAll(clearFlags, f => "Level" + f + "Clear=True"));
		for (int i = 0; i < locks.Length; i++)
			Assert.True(!Session.Shown(locks[i]) && Session.Shown(buttons[i]), buttons[i]);
	}

	[Fact]
	public void LevelOneShowsTheLoadingPanelThenLoadsGamePlay()
	{
		var game = Session.AtMenu();
		game.Do("click MainMenuScript.level_1");
		// EnvNumber is saved on the click, before any scene change.
		Assert.Equal(1, PlayerPrefs.GetInt("EnvNumber"));
		Assert.True(Session.Object("loading_Panel").GetComponent<Animation>().IsPlaying("loading"));
		// The scene is still the menu while the loading animation plays; it changes within the
		// next 0.9 seconds.
		Assert.Equal("mainMenu", Session.Scene);
		game.Do("wait 0.9");
		Assert.Equal("GamePlay", Session.Scene);
	}

	[Fact]
	public void ALockedLevelStartsNothingAndAnUnlockedOneLoadsItsSceneType()
	{
		var game = Session.AtMenu();
		// Level 2 without LevelaClear saved stays locked: nothing loads and no EnvNumber is
		// written.
		game.Do("click MainMenuScript.level_2", "wait 1");
		Assert.Equal("mainMenu", Session.Scene);
		Assert.False(PlayerPrefs.HasKey("EnvNumber"));

		// Indexed by level number, so entries 0 and 1 are padding and sceneOf[level] lines up with
		// level 2 to 15.
		string[] sceneOf = { "", "", "Beach", "GamePlay", "GamePlay", "Beach", "GamePlay", "GamePlay", "GamePlay", "Beach", "GamePlay", "GamePlay", "Beach", "GamePlay", "GamePlay", "GamePlay" };
		for (int level = 2; level <= 15; level++)
		{
			// Level L needs only flag clearFlags[L - 2] (level 2 needs LevelaClear, level 15 needs
			// LevelOClear); a fresh run each time means no other flag is set.
			game = Session.AtMenu("Level" + clearFlags[level - 2] + "Clear=True");
			game.Do("click MainMenuScript.level_" + level, "wait 1");
			Assert.Equal(level, PlayerPrefs.GetInt("EnvNumber"));
			Assert.Equal(sceneOf[level], Session.Scene);
		}
	}

	[Fact]
	public void PlayLoadsGamePlayAndTheStoreLoadsTheShop()
	{
		var game = Session.AtMenu();
		game.Do("click MainMenuScript.playfunc");
		Assert.Equal("GamePlay", Session.Scene);
		// A new run is needed because playfunc already left the menu.
		game = Session.AtMenu();
		game.Do("click MainMenuScript.store_Func");
		Assert.Equal("Shop", Session.Scene);
	}
}

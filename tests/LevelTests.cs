/*
 * Plays single levels through Session commands and checks the rider, the path mover and the UI
 * against time. The commands used are tilt, hit, enter, wait, key and click. Most tests load
 * through Run, whose 4.8 s wait leaves the run under way and the hoMove path enabled. hoMove moves
 * its object along its forward by speed times the frame time and sets the static isClear at the
 * end of its path. GamePlay and Beach are compared throughout: edge width, throw side, speeds and
 * which GUI class holds the game-over and clear flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Both properties are looked up on each use, so they follow whichever session and scene are
	/// current at that moment.
	/// </summary>
	static Transform Rider => Session.Object("Player").transform;
	static hoMove Path => Session.Find<hoMove>();

	/// <summary>A level loaded directly, with the run started (4.683 s in).</summary>
	static Session Run(string scene, params string[] prefs)
	{
		var game = new Session(prefs);
		game.Do("load " + scene, "wait 4.8");
		return game;
	}

	[Fact]
	public void SetUpFollowsTheSavedEnvironmentRiderBoatAndMusicThenStartsTheRun()
	{
		// With these prefs, GamePlay is expected to show rain, _level7 and the forest sky, the boy
		// rider and boat_2, and to save the scene under name. At 4.6 s the start panel is still up
		// with the path off; by 4.7 s the run has started.
		var game = new Session("EnvNumber=3", "Player=1", "lifeBoatt=2", "MusicOn=True");
		game.Do("load GamePlay", "wait 4.6");
		Assert.True(Session.Shown("rainEffect") && Session.Shown("_level7"));
		Assert.Equal("forestSky", RenderSettings.skybox.name);
		Assert.True(Session.Shown("boy") && !Session.Shown("defaultPlayer") && !Session.Shown("male"));
		Assert.True(Session.Shown("boat_2"));
		Assert.True(Session.Object("game_music").GetComponent<AudioSource>().isPlaying);
		Assert.Equal("GamePlay", PlayerPrefs.GetString("name"));
		Assert.True(Session.Shown("startPanel") && !Path.enabled);
		game.Do("wait 0.1");
		Assert.True(!Session.Shown("startPanel") && Path.enabled && playerControl.isGameStart);

		// EnvNumber 6 gives snow and Player 3 the female rider, and MusicOn False leaves the music
		// stopped. Beach takes the rider and boat from the same keys.
		game = new Session("EnvNumber=6", "Player=3", "MusicOn=False");
		game.Do("load GamePlay", "wait 0.1");
		Assert.True(Session.Shown("snowEffect") && Session.Shown("snowEnv"));
		Assert.Equal("snowSky", RenderSettings.skybox.name);
		Assert.True(Session.Shown("female") && !Session.Shown("defaultPlayer"));
		Assert.False(Session.Object("game_music").GetComponent<AudioSource>().isPlaying);

		game = new Session("EnvNumber=5", "Player=3", "lifeBoatt=1");
		game.Do("load Beach", "wait 0.1");
		Assert.True(Session.Shown("female") && !Session.Shown("defaultPlayer") && Session.Shown("boat_1"));
		Assert.Equal("Beach", PlayerPrefs.GetString("name"));
	}

	[Fact]
	public void EscapePausesWithItsAdsOnceAndResumes()
	{
		var game = Run("GamePlay");
		// A pause sets timeScale to 0.001 rather than 0 and volume to 0, and shows the Heyzap,
		// banner and native ads. Escape again or ResumeFunc restores both to 1. Each new pause
		// shows Heyzap again.
		string paused = game.Do("key Escape");
		Assert.True(Session.Shown("pausePanel"));
		Assert.Equal(0.001f, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		Assert.Contains("[Heyzap] interstitial shown", paused);
		Assert.Contains("banner 320x50 shown", paused);
		Assert.Contains("native ad 320x250 shown", paused);
		game.Do("key Escape");
		Assert.True(!Session.Shown("pausePanel") && Time.timeScale == 1 && AudioListener.volume == 1);
		Assert.Contains("[Heyzap] interstitial shown", game.Do("key Escape"));
		game.Do("click SimpleGUI.ResumeFunc");
		Assert.True(!SimpleGUI.IsPause && !Session.Shown("pausePanel") && Time.timeScale == 1);

		Assert.Contains("scene: GamePlay", game.Do("click SimpleGUI.Restart_Func"));
		Assert.Contains("scene: mainMenu", game.Do("click SimpleGUI.MenuFunc"));
	}

	[Fact]
	public void TiltSteersAndLeansToTheEdgeThenThrowsTheRiderOffAndFailsTheLevel()
	{
		var game = Run("GamePlay");
		// A 0.3 tilt held for 1 s is expected to bring the rider to local x 2.6 to 2.8, set
		// animator state 1 and lean it 50 to 61 degrees about z.
		game.Do("tilt 0.3", "wait 1");
		Assert.InRange(Rider.localPosition.x, 2.6f, 2.8f);
		Assert.Equal(1, Session.Object("defaultPlayer").GetComponent<Animator>().GetInteger("state"));
		Assert.InRange(Rider.localEulerAngles.z, 50, 61);

		// At the edge, a 0.6 tilt throws the rider toward targetRight: after 1.4 s it is within
		// 1.5 in z and past x 4, but not yet failed. The failure comes 0.2 s later and AdScene
		// within 1.1 s more.
		game.Do("tilt 0.6", "wait 1.4");
		Transform target = Session.Object("targetRight").transform;
		Assert.InRange(Rider.position.z, target.position.z - 1.5f, target.position.z + 1.5f);
		Assert.True(Rider.position.x > 4);
		Assert.False(SimpleGUI.isGameOver);
		game.Do("wait 0.2");
		Assert.True(SimpleGUI.isGameOver);
		Assert.Contains("scene: AdScene", game.Do("wait 1.1"));
	}

	[Fact]
	public void BeachHasTheNarrowerEdgeAndThrowsLeftToTargetLeft()
	{
		// Beach holds the rider at x -1.2 to -1 instead of GamePlay's 2.6 to 2.8, and throws it to
		// targetLeft. The failure lands in GUIBeach.GameOver, not SimpleGUI.
		var game = Run("Beach");
		game.Do("tilt -0.3", "wait 1");
		Assert.InRange(Rider.localPosition.x, -1.2f, -1f);
		game.Do("tilt -0.6", "wait 1.6");
		Transform target = Session.Object("targetLeft").transform;
		Assert.InRange(Rider.position.z, target.position.z - 1.5f, target.position.z + 1.5f);
		Assert.True(GUIBeach.GameOver && !SimpleGUI.isGameOver);
		Assert.True(Session.Shown("gmOvrpanel"));
	}

	[Fact]
	public void AFallNeedsATiltPastTheLimitAtTheEdge()
	{
		var game = Run("GamePlay");
		// Together with the 0.6 throw above, this places the fall limit above 0.44 and at or below
		// 0.6. After 4 s at the edge the level is not failed and the rider's local y is still 0.
		game.Do("tilt 0.44", "wait 2");
		Assert.True(Rider.localPosition.x >= 2.6f);
		game.Do("wait 2");
		Assert.False(SimpleGUI.isGameOver);
		Assert.True(Path.enabled && Rider.localPosition.y == 0);
	}

	[Fact]
	public void CoinsAreCountedAndSavedAndTheMagnetPullsNearCoins()
	{
		// Starting from 5 saved coins, one coin gives 6 in both PlayerPrefs and coinText1. After
		// the magnet the coin is at z 5 to 15 by 0.5 s and hidden by 1.1 s. On Beach it is
		// expected to stay at z 20.
		var game = new Session("TotalCoins=5");
		game.Do("load GamePlay", "wait 0.5", "enter coin");
		Assert.Equal(6, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("6", Session.Object("coinText1").GetComponent<Text>().text);
		game.Do("enter Magnet", "wait 0.5");
		Assert.InRange(Session.Object("coin").transform.position.z, 5, 15);
		game.Do("wait 0.6");
		Assert.False(Session.Shown("coin"));

		game.Do("load Beach", "wait 0.5", "enter Magnet", "wait 0.5");
		Assert.Equal(20, Session.Object("coin").transform.position.z);
	}

	[Fact]
	public void BoostAndSlowDownChangeThePathSpeedForAWhile()
	{
		var game = Run("GamePlay");
		// On GamePlay, Boost sets the speed to 50 and 30 after 1.2 s, and SlowDown leaves 5 even
		// 3.1 s later. On Beach, Boost gives 15 and SlowDown 5, and the speed is back to 10 after
		// 3.1 s.
		game.Do("hit Boost");
		Assert.Equal(50, Path.speed);
		game.Do("wait 1.2");
		Assert.Equal(30, Path.speed);
		game.Do("hit SlowDown", "wait 3.1");
		Assert.Equal(5, Path.speed);

		game = Run("Beach");
		game.Do("hit Boost");
		Assert.Equal(15, Path.speed);
		game.Do("wait 1.2", "hit SlowDown");
		Assert.Equal(5, Path.speed);
		game.Do("wait 3.1");
		Assert.Equal(10, Path.speed);
	}

	[Fact]
	public void TheShieldAbsorbsOneHurdleWhileItLasts()
	{
		var game = Run("GamePlay");
		// A shield absorbs one hit: right stays, the path runs and the shield effect hides. A hit
		// 5 s later takes right. In the second run, a shield taken 1 s after SlowDown still
		// absorbs a hit 2.5 s on.
		game.Do("hit shield", "hit hurdle");
		Assert.True(Session.Shown("right") && Path.enabled);
		Assert.False(Session.Shown("shieldEffect"));
		game.Do("wait 5", "hit hurdle");
		Assert.False(Session.Shown("right"));

		game = Run("GamePlay");
		game.Do("hit SlowDown", "wait 1", "hit shield", "wait 2.5", "hit hurdle");
		Assert.True(Session.Shown("right"));
	}

	[Fact]
	public void ThreeHurdleHitsTakeTheLivesAndFailTheLevel()
	{
		var game = Run("GamePlay");
		// Four hits, the second only 0.5 s after the first, are expected to hide right and then
		// left and center. The game over follows between 1.9 and 2.1 s after the last hit.
		game.Do("hit hurdle", "wait 0.5", "hit hurdle");
		Assert.True(!Session.Shown("right") && Session.Shown("center"));
		Assert.False(Session.Shown("duck"));
		game.Do("wait 1.1", "hit hurdle", "wait 1.6", "hit hurdle");
		Assert.True(!Session.Shown("left") && !Session.Shown("center"));
		game.Do("wait 1.9");
		Assert.False(SimpleGUI.isGameOver);
		game.Do("wait 0.2");
		Assert.True(SimpleGUI.isGameOver && Session.Shown("gmOvrpanel"));
	}

	[Fact]
	public void BucketsSplashAndTunnelsTurnTheWeatherOffAndOn()
	{
		var game = new Session("EnvNumber=8");
		// EnvNumber 8 has rain. A bucket shows splash and drops, with the splash gone after 1.1 s;
		// TunnelStart hides the rain and TunnelEnd brings it back.
		game.Do("load GamePlay", "wait 0.5", "hit Bucket");
		Assert.True(Session.Shown("splashEffect") && Session.Shown("drops"));
		game.Do("wait 1.1");
		Assert.False(Session.Shown("splashEffect"));
		game.Do("hit TunnelStart");
		Assert.False(Session.Shown("rainEffect"));
		game.Do("hit TunnelEnd");
		Assert.True(Session.Shown("rainEffect"));
	}

	[Fact]
	public void WaterClearsTheLevelAndAdSceneFollows()
	{
		var game = Run("GamePlay");
		// Water clears GamePlay between 0.8 and 0.9 s later, and AdScene follows within 1.1 s.
		// Beach's clear is held in GUIBeach and is up by 0.9 s.
		game.Do("enter water", "wait 0.8");
		Assert.False(SimpleGUI.isLevelclear);
		game.Do("wait 0.1");
		Assert.True(SimpleGUI.isLevelclear && Session.Shown("LvlClearPanel"));
		Assert.Contains("scene: AdScene", game.Do("wait 1.1"));

		game = Run("Beach");
		game.Do("enter water", "wait 0.9");
		Assert.True(GUIBeach.isLevelclear && Session.Shown("LvlClearPanel"));
		Assert.Contains("scene: AdScene", game.Do("wait 1.1"));
	}

	[Fact]
	public void AtThePathsEndTheRiderIsThrownToTheLevelClearTarget()
	{
		var game = Run("Beach");
		// Thirty seconds is expected to take Beach's path to its end, setting hoMove.isClear.
		// Three seconds later the rider lies within 0.6 of levelClearTarget.
		game.Do("wait 30");
		Assert.True(hoMove.isClear);
		game.Do("wait 3");
		Assert.InRange(Vector3.Distance(Rider.position, Session.Object("levelClearTarget").transform.position), 0, 0.6f);
	}

	[Fact]
	public void SmallScriptsTurnItemsAndTheCameraAndPushBodies()
	{
		var game = new Session();
		game.Do("load GamePlay", "wait 0.5");
		// After 0.5 s the magnet has turned to about 100 degrees and the coin to about 175 about
		// y. The main camera faces the rider to within 0.01, and pushedObject already moves
		// forward.
		Assert.InRange(Session.Object("MagnetBlueRed").transform.localEulerAngles.y, 95, 105);
		Assert.InRange(Session.Object("coin").transform.localEulerAngles.y, 170, 180);
		Vector3 toRider = Rider.position - Session.Object("Main Camera").transform.position;
		Assert.InRange(Vector3.Distance(Session.Object("Main Camera").transform.forward, toRider.normalized), 0, 0.01f);
		Assert.True(Session.Object("pushedObject").GetComponent<Rigidbody>().velocity.z > 0);

		// Rigidbody.Step only moves by velocity, so an unchanged z velocity from 2.5 s to 3.5 s
		// after the hit means nothing pushes the ball any more by then.
		game.Do("hit Ball", "wait 1");
		float speed = Session.Object("Ball").GetComponent<Rigidbody>().velocity.z;
		Assert.True(speed > 0);
		game.Do("wait 1.5");
		float after = Session.Object("Ball").GetComponent<Rigidbody>().velocity.z;
		game.Do("wait 1");
		Assert.Equal(after, Session.Object("Ball").GetComponent<Rigidbody>().velocity.z);

		// The wait spinner is expected to change its sprite within 0.1 s while active and keep it
		// while inactive.
		GameObject spinner = Session.Object("wait");
		spinner.SetActive(true);
		Image spin = spinner.GetComponent<Image>();
		Sprite shown = spin.sprite;
		game.Do("wait 0.1");
		Assert.NotEqual(shown, spin.sprite);
		spinner.SetActive(false);
		shown = spin.sprite;
		game.Do("wait 0.2");
		Assert.Equal(shown, spin.sprite);

		game.Do("load Shop", "wait 1");
		Assert.InRange(Session.Object("boych").transform.localEulerAngles.y, 65, 75);
	}
}

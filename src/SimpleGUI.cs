/*
 * Sets up one gameplay scene and drives its pause, game-over and level-clear screens. Start reads
 * saved choices from PlayerPrefs (environment, character, boat, music), activates the matching
 * objects and skybox, resets the shared static flags and hides ads. Update watches the Escape key
 * and the static isGameOver and isLevelclear flags, which TiltControl and ThrowSimulation write,
 * then shows the matching panel and sends the player to AdScene. Button handlers restart the
 * level, open the menu or shop, and resume.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SimpleGUI : MonoBehaviour
{
	public GameObject nativeFrame;
	/// <summary>
	/// Static state flags are written from other classes and reset to false in Start.
	/// </summary>
	public static bool isGameOver ;
	public static bool isLevelclear ;
	public static bool IsPause = false;
	public GameObject gmOvrpanel;
	public GameObject LvlClearPanel;
	public GameObject pausePanel;
	public	GameObject IdleStatePanel;
	public GameObject _level1, _level2, _level3, _level4, _level5, _level6, _level7;
	public GameObject buildingDay, buildingNight,snowEnv;
	public static bool isQuit;
	public Material sunnySky,NightSky,evenSky,snowSky,forestSky;
	public AudioClip btnclickSound;
	public GameObject game_music;
	AudioSource audio;
	AudioSource myAudio;
	bool once;
	int levelNumbr;
	string levelname;

	/// <summary>
	/// Makes each pause show its ads once; it is set back to true on resume and in Start.
	/// </summary>
	public static bool callAdOnce=true;
	bool isLvlclearAd;
	bool isLvlFailAd;
	public	Text LNum,Lnum1,Lnum2;
	public	GameObject player_1,player_2,player_3,D_player, boat_1,boat_2,boat_3,D_boat;
	public	GameObject snowEffect;
	public	GameObject rainEffect;
	void Awake ()
	{

	audio =game_music.GetComponent<AudioSource>();
	myAudio = GetComponent<AudioSource> ();
	}

	void Start ()
	{

		// Rain is switched on for environments 3, 8 and 13.
		if (PlayerPrefs.GetInt ("EnvNumber") == 3 || PlayerPrefs.GetInt ("EnvNumber") == 8 || PlayerPrefs.GetInt ("EnvNumber") == 13) {
			rainEffect.SetActive(true);
		}

		/////////////Player Character ///////////
		if (PlayerPrefs.GetInt ("Player") == 1) {		
			// Only saved values 0 to 3 pick a character; any other value leaves all four objects
			// as they are in the scene.
			player_1.SetActive (true);	player_2.SetActive (false);		player_3.SetActive (false);		D_player.SetActive(false);
		} else if	(PlayerPrefs.GetInt ("Player") == 2) {		
			player_2.SetActive (true);	D_player.SetActive(false);		player_1.SetActive (false);		player_3.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Player") == 3) {			
			player_3.SetActive (true);	D_player.SetActive(false);		player_1.SetActive (false);		player_2.SetActive (false);
		}else if (PlayerPrefs.GetInt ("Player") == 0) {			
			D_player.SetActive (true);	player_1.SetActive (false);		player_2.SetActive (false);		player_3.SetActive (false);
		}
		/////////////Life Boat ///////////
		if (PlayerPrefs.GetInt ("lifeBoatt") == 1) {		
			// Boats 1 to 3 only activate their own object and do not hide the others; value 0
			// shows the default boat and hides the rest.
			boat_1.SetActive (true);	}else if	(PlayerPrefs.GetInt ("lifeBoatt") == 2) {		
			boat_2.SetActive(true);}
		if (PlayerPrefs.GetInt ("lifeBoatt") == 3) {			
			boat_3.SetActive(true);}else if (PlayerPrefs.GetInt ("lifeBoatt") == 0) {			
			D_boat.SetActive (true);	boat_1.SetActive (false);	boat_2.SetActive (false);	boat_3.SetActive (false);}
	///////////////////////////////////////////////
	

		isLvlFailAd= isLvlclearAd = true;
		// Reset here too because the static value can still be false from a pause in an earlier
		// load of a scene.
		callAdOnce=true;


		
		// Compares against the exact strings "True" and "False"; if MusicOn was never saved,
		// neither branch runs and the music source keeps its current state.
		if (PlayerPrefs.GetString ("MusicOn") == "True") {
			audio.Play();
		}
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			audio.Stop();
		}
		
		once = true;
		// Stops the screen from dimming during play.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		IsPause = false;
		isGameOver = false;
		isLevelclear = false;
		// Returns to full speed and volume, since a pause left these global values at 0.001 and 0.
		Time.timeScale = 1;
		AudioListener.volume = 1;
		
				// The environment number selects level objects, skybox and buildings. Values 2, 5,
				// 9 and 12, and any value not listed, change nothing. For example, 8 and 13 share
				// the forest setup used by 3.
				levelNumbr = PlayerPrefs.GetInt ("EnvNumber");
		if (levelNumbr == 1) {
			_level6.SetActive (false);
			_level1.SetActive (true);
			RenderSettings.fog = false;
			RenderSettings.skybox = sunnySky;
			buildingDay.SetActive(true);
			snowEnv.SetActive(false);
		} else if (levelNumbr == 2) {
		} else if (levelNumbr == 3) {
			_level7.SetActive (true);
			RenderSettings.fog = false;
			RenderSettings.skybox = forestSky;
			buildingNight.SetActive(false);
			buildingDay.SetActive(false);
			snowEnv.SetActive(false);
		} else if (levelNumbr == 4) {
			_level4.SetActive (true);
			_level6.SetActive (false);
			RenderSettings.fog = false;
			RenderSettings.skybox = NightSky;
			buildingNight.SetActive(true);
			snowEnv.SetActive(false);
		} else if (levelNumbr == 6) {
			snowEffect.SetActive(true);
			_level6.SetActive (true);
			RenderSettings.fog = false;
			RenderSettings.skybox = snowSky;
			buildingNight.SetActive(false);
			buildingDay.SetActive(false);
			snowEnv.SetActive(true);
		} else if (levelNumbr == 7) {
			_level3.SetActive (true);
			RenderSettings.fog = false;
			RenderSettings.skybox = sunnySky;
			buildingNight.SetActive(false);
			buildingDay.SetActive(true);
			snowEnv.SetActive(false);
		} else if (levelNumbr == 8 || levelNumbr == 13) {
			_level7.SetActive (true);
			RenderSettings.fog = false;
			RenderSettings.skybox = forestSky;
			buildingNight.SetActive(false);
			buildingDay.SetActive(false);
			snowEnv.SetActive(false);
		} else if (levelNumbr == 10) {
			_level2.SetActive (true);
			_level6.SetActive (false);
			RenderSettings.fog = false;
			RenderSettings.skybox = evenSky;
			buildingNight.SetActive(true);
			snowEnv.SetActive(false);
		} else if (levelNumbr == 11 || levelNumbr == 14) {
			_level6.SetActive (true);
			RenderSettings.fog = false;
			RenderSettings.skybox = snowSky;
			buildingNight.SetActive(false);
			buildingDay.SetActive(false);
			snowEnv.SetActive(true);
		} else if (levelNumbr == 15) {
			_level4.SetActive (true);
			_level6.SetActive (false);
			RenderSettings.fog = false;
			RenderSettings.skybox = evenSky;
			buildingNight.SetActive(true);
			snowEnv.SetActive(false);
		}
		
		gmOvrpanel.SetActive (false);
		LvlClearPanel.SetActive (false);
		
		// The current scene name is written under the key "name" and saved at once.
		levelname = Application.loadedLevelName;

		PlayerPrefs.SetString ("name",levelname);
		PlayerPrefs.Save();
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLarge();
	}
	/// <summary>
	/// LoadScene completes later in the frame, so the hide calls after it still run; ads are only
	/// hidden outside the editor.
	/// </summary>
	public void store_Func(){
		SceneManager.LoadScene("Shop");
		
		if(!Application.isEditor)
		{
			AdsManager.Instance.hideBanner();
			
			AdsManager.Instance.hideLarge();
		}
		
		
	}
	void Update ()
	{
		// Pause can only be toggled after the run has started and before either end state is
		// reached.
		if (playerControl.isGameStart && !isGameOver && !isLevelclear) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				IsPause = !IsPause;
				if (IsPause) {
					pausePanel.SetActive (true);
					AudioListener.volume = 0;
					// 0.001 rather than 0 keeps game time creeping forward: one real second
					// advances it by one millisecond.
					Time.timeScale=0.001f;

					if(callAdOnce)
					{ AdsManager.Instance.showHeyzapUnity();
					AdsManager.Instance.showBanner();
					AdsManager.Instance.showNativeAds("large");
					callAdOnce=false;
					}


				} else {
					callAdOnce=true;
					pausePanel.SetActive(false);
					AudioListener.volume = 1;
					Time.timeScale = 1;
					AdsManager.Instance.hideBanner();
					AdsManager.Instance.hideLarge();
				}
			}
		}

		// The level-number labels are refreshed every frame while the matching state holds.
		if (IsPause) {
			LNum.text =levelNumbr.ToString ();
		}

		// Each frame that isGameOver stays true schedules another AutoReload one scaled second
		// later; the first one to run loads AdScene.
		if (isGameOver) {
		Lnum1.text =levelNumbr.ToString ();
			Lnum2.text =levelNumbr.ToString ();
			AudioListener.volume = 0;
			IdleStatePanel.SetActive(false);
			gmOvrpanel.SetActive (true);
				Invoke ("AutoReload", 1f);
		}
		
		// If both end flags become true in the same frame, the game-over block above has already
		// run for that frame; clearing isGameOver here stops it from the next frame on.
		if (isLevelclear) {
			IsPause = false;
			isGameOver = false;
			AudioListener.volume = 0;
			IdleStatePanel.SetActive(false);
			LvlClearPanel.SetActive (true);
				
				Invoke ("AutoReload", 1f);
		}
	}


	/// <summary>
	/// Time scale is global and outlives the scene, so it is reset before loading.
	/// </summary>
	void AutoReload() {
		Time.timeScale = 1;
		SceneManager.LoadScene ("AdScene");}


	/// <summary>
	/// Reloads the active scene by build index; Start then resets the static flags.
	/// </summary>
	public void Restart_Func() {
		
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			myAudio.PlayOneShot (btnclickSound);
		}
		
		SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
	}
	
	/// <summary>
	/// The flag is set after the load request, but the load completes later, so the flag is already
	/// true when the menu scene starts.
	/// </summary>
	public void MenuFunc() {

		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			myAudio.PlayOneShot (btnclickSound);
		}
		SceneManager.LoadScene("MainMenu");
		MainMenuScript.isMainMenu = true;
	}
	
	/// <summary>
	/// Does the same work as the unpause branch in Update, for the on-screen resume button.
	/// </summary>
	public void ResumeFunc() {
		callAdOnce=true;
		IsPause = false;
		pausePanel.SetActive (false);
		Time.timeScale = 1;
		AudioListener.volume = 1;
			
			if (PlayerPrefs.GetString ("SoundOn") == "True") {
				myAudio.PlayOneShot (btnclickSound);
			}
		AdsManager.Instance.hideBanner();
		AdsManager.Instance.hideLarge();
	}

}

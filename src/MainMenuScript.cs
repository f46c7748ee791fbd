/*
 * Runs the game's main menu. On start it restores the sound, music and level-unlock state from
 * PlayerPrefs. Each frame it syncs the icons and picks which panel to show from a set of static
 * flags (isMainMenu, isSetting, isLevelSelect, isQuit, isMoreActive), so a button handler often
 * only changes flags and the panel swap happens on the next frame. Level buttons store the chosen
 * level number, play a short loading animation and then start an asynchronous scene load, whose
 * progress Update shows on a bar and by sliding the bike image. Ad calls go through
 * AdsManager.Instance, and several of them are skipped when running in the editor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;


public class MainMenuScript : MonoBehaviour
{
    public GameObject morePanel;
    /// <summary>
    /// True while the more-games panel is open; Update gives it priority over every other panel,
    /// and Escape checks it first.
    /// </summary>
    bool isMoreActive;
    /// <summary>
    /// Static, so its value outlives this component; Start does not reset it, and it stays true
    /// until the settings or play handler clears it.
    /// </summary>
    public static bool isMainMenu = true;

    /// <summary>
    /// This class only ever clears isLevelSelect and never writes ModeScreen; Update shows the
    /// level panel only while isLevelSelect is true and ModeScreen is false.
    /// </summary>
    public static bool isLevelSelect, ModeScreen;

    /// <summary>
    /// Toggled by Escape on the main menu; while it is true, Update keeps the quit panel up instead
    /// of the menu.
    /// </summary>
    public static bool isQuit;
    /// <summary>
    /// Gate for the level buttons: the first press on any level button clears it, so later presses
    /// do nothing; Start sets it back to true.
    /// </summary>
    public static bool clickOnce;
    public AudioClip btnclickSound;

    public GameObject game_audio;

    /// <summary>
    /// Set in LoadScene; while it is non-null, Update reads its progress every frame to drive the
    /// loading bar and the bike.
    /// </summary>
    AsyncOperation async;
    /// <summary>
    /// Scene name chosen by a level button and read by LoadScene after the delay.
    /// </summary>
    string levelname;

    /// <summary>
    /// Lets Update start the background music only on the first frame that music is enabled,
    /// instead of restarting it every frame.
    /// </summary>
    bool playmusiconce;
    public GameObject MenuPanel, levelScreenpanel, settingPanel, quitPanel;
    public GameObject soundOnObj, soundOffObj, MusicOnObj, MusicOffObj;
    /// <summary>
    /// Static, so the level-select ads fire only once per run of the app rather than once per menu
    /// visit; nothing here sets it back to true.
    /// </summary>
    public static bool showAd = true;
    bool SoundOn;





    public GameObject title;
    public Image loadingBar;
    bool isloading;
    public GameObject backBtn;
    AudioSource audio;
    AudioSource Bgaudio;
    public static bool showBanner = true;
    public static bool showFrame = true;
   
    public RectTransform bike;
    bool isSetting;
    public GameObject Level2, Level3, Level4, Level5, Level6, Level7, Level8, Level9, Level10;
    public GameObject level2_Lock, Level3_Lock,level4_Lock,Level5_Lock,Level6_Lock,Level7_Lock,Level_8Lock,Level_9Lock,Level_10Lock;

    public GameObject Level_11, Level_12, Level_13, Level_14, Level_15;
    public GameObject Level_11_Lock, Level_12_Lock, Level_13_Lock, Level_14_Lock, Level_15_Lock;

    /// <summary>
    /// The bike's local x captured in Start, used as the origin for the progress slide.
    /// </summary>
    float startingPoint;
    public GameObject loading_Panel;
    public static bool isPlay;
    static bool ads = false;
    public static int Adcounter = 0;
    /// <summary>
    /// Allows the quit-screen ads once per opening of the quit panel; it is cleared when they are
    /// shown and restored when the panel closes.
    /// </summary>
    bool quitAD;

   public GameObject nativeFrame;
    // Use this for initialization
    void Awake ()
    {
        isMoreActive = false;
        // Click sounds use the AudioSource on this object and music uses the one on game_audio, so
        // both must exist before Start and Update run.
        audio = GetComponent<AudioSource>();
        Bgaudio = game_audio.GetComponent<AudioSource>();
	}

    void Start()
    {
        // Resets per-visit state; static flags such as clickOnce and isQuit would otherwise keep
        // their values from the last time the menu scene ran.
        quitAD = true;
        clickOnce = true;
        startingPoint = bike.localPosition.x;
        isSetting = false;
        // An unset string key reads back as empty, so this marks the first launch and only writes
        // while the key is missing.
        if (PlayerPrefs.GetString("Firsttime") == string.Empty)
        {
            PlayerPrefs.SetString("Firsttime", "true");
            PlayerPrefs.Save();
        }
        playmusiconce = true;
        MenuPanel.SetActive(true);
        // NeverSleep keeps the screen from dimming while the menu is open.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Forces normal time and full volume, so a timeScale or volume changed in a previous scene
        // does not carry into the menu.
        Time.timeScale = 1;
        AudioListener.volume = 1;
        isQuit = false;
        playmusiconce = true;



        // A missing SoundOn key is seeded as True; the next block then rewrites it and saves.
        if (PlayerPrefs.GetString("SoundOn") == string.Empty)
        {
            PlayerPrefs.SetString("SoundOn", "True");
            SoundOn = true;
        }

       
       
        // Normalises the stored value: only the exact string False means off, and any other value,
        // including an empty or unexpected one, is rewritten as True and saved.
        if (PlayerPrefs.GetString("SoundOn") == "False")
        {
            PlayerPrefs.SetString("SoundOn", "False");
            PlayerPrefs.Save();
            SoundOn = false;

        }
        else
        {
            PlayerPrefs.SetString("SoundOn", "True");
            PlayerPrefs.Save();
            SoundOn = true;
        }

        // Applies the same normalisation to MusicOn; the icon set here is redrawn by Update every
        // frame anyway.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();
            MusicOnObj.SetActive(false);
        }
        else
        {
            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();
            MusicOnObj.SetActive(true);
        }


        // Level n+1 unlocks when the clear flag of the level before it reads True: its button is
        // shown and its lock overlay hidden, otherwise the reverse. Level 1 has no flag and is
        // always open. These key names must match the ones the level buttons check below, letter
        // case included.
        if (PlayerPrefs.GetString("LevelaClear") == "True")
        {
            Level2.SetActive(true);
            level2_Lock.SetActive(false);
        }
        else
        {
            Level2.SetActive(false);
            level2_Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LevelbClear") == "True")
        {
            Level3.SetActive(true);
            Level3_Lock.SetActive(false);
        }
        else
        {
            Level3.SetActive(false);
            Level3_Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LevelcClear") == "True")
        {
            Level4.SetActive(true);
            level4_Lock.SetActive(false);
        }
        else
        {
            Level4.SetActive(false);
            level4_Lock.SetActive(true);
        } if (PlayerPrefs.GetString("LeveldClear") == "True")
        {
            Level5.SetActive(true);
            Level5_Lock.SetActive(false);
        }
        else
        {
            Level5.SetActive(false);
            Level5_Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LeveleClear") == "True")
        {
            Level6.SetActive(true);
            Level6_Lock.SetActive(false);
        }
        else
        {
            Level6.SetActive(false);
            Level6_Lock.SetActive(true);
        }
        if (PlayerPrefs.GetString("LevelFClear") == "True")
        {
            Level7.SetActive(true);
            Level7_Lock.SetActive(false);
        }
        else
        {
            Level7.SetActive(false);
            Level7_Lock.SetActive(true);
        } if (PlayerPrefs.GetString("LevelGClear") == "True")
        {
            Level8.SetActive(true);
            Level_8Lock.SetActive(false);
        }
        else
        {
            Level8.SetActive(false);
            Level_8Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LevelHClear") == "True")
        {
            Level9.SetActive(true);
            Level_9Lock.SetActive(false);
        }
        else
        {
            Level9.SetActive(false);
            Level_9Lock.SetActive(true);
        }
        if (PlayerPrefs.GetString("LevelJClear") == "True")
        {
            Level10.SetActive(true);
            Level_10Lock.SetActive(false);
        }
        else
        {
            Level10.SetActive(false);
            Level_10Lock.SetActive(true);
        }


        if (PlayerPrefs.GetString("LevelKClear") == "True")
        {
            Level_11.SetActive(true);
            Level_11_Lock.SetActive(false);
        }
        else
        {
            Level_11.SetActive(false);
            Level_11_Lock.SetActive(true);
        }


        if (PlayerPrefs.GetString("LevelLClear") == "True")
        {
            Level_12.SetActive(true);
            Level_12_Lock.SetActive(false);
        }
        else
        {
            Level_12.SetActive(false);
            Level_12_Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LevelMClear") == "True")
        {
            Level_13.SetActive(true);
            Level_13_Lock.SetActive(false);
        }
        else
        {
            Level_13.SetActive(false);
            Level_13_Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LevelNClear") == "True")
        {
            Level_14.SetActive(true);
            Level_14_Lock.SetActive(false);
        }
        else
        {
            Level_14.SetActive(false);
            Level_14_Lock.SetActive(true);
        }

        if (PlayerPrefs.GetString("LevelOClear") == "True")
        {
            Level_15.SetActive(true);
            Level_15_Lock.SetActive(false);
        }
        else
        {
            Level_15.SetActive(false);
            Level_15_Lock.SetActive(true);
        }

        // No ads are requested when running in the editor.
        if (!Application.isEditor)
        {
            AdsManager.Instance.showBanner();
            AdsManager.Instance.hideLarge();
        }

    }

    void Update()
    {
        // Progress runs from 0 to 1, so the bike slides up to 700 units right of startingPoint; at
        // progress 0.5 it sits 350 units right.
        if (async != null)
        {
            loadingBar.fillAmount = async.progress;
            bike.localPosition = new Vector3(startingPoint + async.progress * 700, bike.localPosition.y, bike.localPosition.z);
        }


        // The icons are rebuilt from PlayerPrefs every frame, so the stored strings, not the
        // SoundOn field, decide what is displayed.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            soundOnObj.SetActive(true);
            soundOffObj.SetActive(false);
        }
        else
        {
            soundOnObj.SetActive(false);
            soundOffObj.SetActive(true);
        }

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            MusicOnObj.SetActive(true);
            MusicOffObj.SetActive(false);

            // Play is called here only once per menu visit; after music is turned off and back on,
            // the restart comes from musicOffFunc instead.
            if (playmusiconce)
            {
                AudioListener.volume = 1.0f;
                Bgaudio.Play();
                playmusiconce = false;
            }
            

        }
        // Stop repeats every frame while music is off, so the track stays silent until
        // musicOffFunc plays it.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            MusicOnObj.SetActive(false);
            MusicOffObj.SetActive(true);
            Bgaudio.Stop();

        }

        // Escape, which is also the Android back key, closes the more panel first. Otherwise it
        // acts on the current state: on the main menu it toggles the quit panel, and from level
        // select or settings it returns to the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (isMoreActive)
            {
                print("iamoreactivbe");
                closeMoreFtn();
            }
            else
            if (isMainMenu && !isSetting)
            {
                // Each Escape press on the main menu flips between showing and hiding the quit
                // panel.
                isQuit = !isQuit;
                if (isQuit)
                {
                    // quitAD stops the quit ads from being requested again on later presses until
                    // the panel has been closed.
                    if (quitAD)
                    {
                        if (!Application.isEditor)
                            AdsManager.Instance.showNativeAds("large");
                        if (!Application.isEditor)
                            AdsManager.Instance.showUnityHeyzap();
                        quitAD = false;
                    }
                    quitPanel.SetActive(true);
                    MenuPanel.SetActive(false);
                }
                else if (!isQuit)
                {
                    // Re-arming quitAD lets the ads show again the next time the quit panel opens.
                    quitAD = true;
                    quitPanel.SetActive(false);
                    MenuPanel.SetActive(true);
                    if (!Application.isEditor)
                        AdsManager.Instance.hideLarge();
                }
            }
            else if (isLevelSelect && !isMainMenu)
            {
                isLevelSelect = false;
                isMainMenu = true;
                levelScreenpanel.SetActive(false);
                Time.timeScale = 1;
                AdsManager.Instance.showBanner();
                AdsManager.Instance.hideLarge();
            }
            else if (isSetting && !isMainMenu)
            {
                isSetting = false;
                settingPanel.SetActive(false);
                isMainMenu = true;
                AdsManager.Instance.hideLarge();
            }


        }





        // Once a load has started, the back button stays hidden for the rest of the scene.
        if (isloading)
        {

            backBtn.SetActive(false);
        }
        // Panel visibility is decided here in priority order: more panel, main menu, settings,
        // level select, then quit. Only the first matching branch runs, so state changed by a
        // handler appears on the next frame.
        if (isMoreActive)
        {
            morePanel.SetActive(true);
            MenuPanel.SetActive(false);
        }
        else if (isMainMenu && !isQuit)
        {
            MenuPanel.SetActive(true);
            quitPanel.SetActive(false);
        }
        else if (isSetting && !isMainMenu && !isQuit)
        {
            settingPanel.SetActive(true);
            MenuPanel.SetActive(false);
        }
        else if (isLevelSelect && !isMainMenu && !ModeScreen)
        {
            levelScreenpanel.SetActive(true);
            MenuPanel.SetActive(false);
            if (showAd)
            {
                AdsManager.Instance.showBanner();
                AdsManager.Instance.showNativeAds("large");
                showAd = false;
            }

        }
        else if (isQuit)
        {
            // Reached when isMainMenu is false but isQuit is still set.
            quitPanel.SetActive(true);
            MenuPanel.SetActive(false);
        }
    }

    public void openMoreFtn()
    {
        print("open");
        // Shows the panel at once; Update also keeps it shown, and the menu hidden, while
        // isMoreActive stays true.
        morePanel.SetActive(true);
        isMoreActive = true;
        if(!Application.isEditor)
        AdsManager.Instance.showNativeAds("large");
    }

    public void closeMoreFtn()
    {
        // Clearing the flag lets Update fall through to the main-menu branch on the next frame,
        // which shows MenuPanel again.
        isMoreActive = false;
        morePanel.SetActive(false);
        if(!Application.isEditor)
        AdsManager.Instance.hideLarge();

    }
    /// <summary>
    /// Plays the click sound, then opens a store page for another game.
    /// </summary>
    public void beeGamePromo()
    {
        playSound();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.promo.game&hl=en");
    }



    public void playfunc()
    {
        isPlay = true;
        settingPanel.SetActive(false);
        isSetting = false;
        isMainMenu = false;
        playSound();
        // Loads the scene at build index 1 synchronously, with none of the loading animation the
        // level buttons use.
        SceneManager.LoadScene(1);
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLarge();
    }
    public void store_Func()
    {

        // Loads the Shop scene by name; unlike most buttons, it plays no click sound.
        SceneManager.LoadScene("Shop");
        AdsManager.Instance.hideBanner();
        AdsManager.Instance.hideLarge();
    }

    public void Moregames()
    {
        playSound();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }



    public void shareFunc()
    {
        playSound();
       //sharing code
        SocialNetworks.ShareURL("Water Slide Adventure VR", "https://play.google.com/store/apps/details?id=com.example.waterslide");
    }

    public void settingFunc()
    {
        playSound();
        isSetting = true;
        // Clearing isMainMenu makes Update take the settings branch and keeps Escape from toggling
        // the quit panel; Escape or BackFunc restores it.
        isMainMenu = false;
        settingPanel.SetActive(true);
        MenuPanel.SetActive(false);
        AdsManager.Instance.showNativeAds("large");
        // Logs network reachability and the showFrame flag to the console.
        print(Application.internetReachability + "  showFrame: "+ showFrame);
        
    }

    public void yesFunc()
    {
        playSound();
        Application.Quit();
    }

    public void NoFunc()
    {
        playSound();
        isQuit = false;
        quitAD = true;
        // With isQuit false and isMainMenu true, Update hides the quit panel and shows the menu on
        // the next frame; quitAD is re-armed for the next time the panel opens.
        isMainMenu = true;
        Time.timeScale = 1;
        if(!Application.isEditor)
     
        AdsManager.Instance.hideLarge();
    }

    public void BackFunc()
    {
        isPlay = false;
        playSound();
        // Handles both sub-screens: each one whose flag is set is closed, and it returns to the
        // main menu.
        if (isLevelSelect)
        {
            isLevelSelect = false;
            isMainMenu = true;
            levelScreenpanel.SetActive(false);
            Time.timeScale = 1;

        }
        if (isSetting)
        {
            isSetting = false;
            isMainMenu = true;
            settingPanel.SetActive(false);
            MenuPanel.SetActive(true);
        }
        AdsManager.Instance.hideLarge();
    }

    void playAnim()
    {
        // LoadScene runs 0.85 s later, so the loading animation is already playing when the scene
        // load begins. Invoke uses scaled time, so this relies on the timeScale of 1 that Start
        // sets.
        Invoke("LoadScene", 0.85f);
        loading_Panel.SetActive(true);
        loading_Panel.GetComponent<Animation>().Play("loading");
    }
   

    void LoadScene()
    {
        // Uses levelname as set by the button; assigning async here is what starts Update's
        // progress display.
        async = SceneManager.LoadSceneAsync(levelname);
        LoadALevel(levelname);
        // isloading makes Update hide the back button while the load runs.
        isloading = true;
    }

    public void level_1()
    {
        // Level 1 needs no unlock flag. EnvNumber stores the picked level number in PlayerPrefs
        // before the load, and clearing clickOnce blocks a second press while the delayed load is
        // pending.
        if (clickOnce)
        {
            PlayerPrefs.SetInt("EnvNumber", 1);
            PlayerPrefs.Save();
            levelname = "GamePlay";
            playSound();

            playAnim();
            AdsManager.Instance.hideBanner();
            AdsManager.Instance.hideLarge();
            clickOnce = false;
        }
        
    }

    public void level_2()
    {
        if (clickOnce)
        {
            // A press on a locked level loads nothing, but clickOnce is still cleared below, so no
            // level button responds again until Start runs.
            if (PlayerPrefs.GetString("LevelaClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 2);
                PlayerPrefs.Save();
                // Levels 2, 5, 9 and 12 load the Beach scene and the rest load GamePlay; EnvNumber
                // carries the level number either way.
                levelname = "Beach";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_3()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelbClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 3);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
       
    }

    public void level_4()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelcClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 4);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_5()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LeveldClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 5);
                PlayerPrefs.Save();
                levelname = "Beach";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_6()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LeveleClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 6);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_7()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelFClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 7);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_8()
    {
        if (clickOnce)
        { if (PlayerPrefs.GetString("LevelGClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 8);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
       
    }

    public void level_9()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelHClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 9);
                PlayerPrefs.Save();
                levelname = "Beach";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_10()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelJClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 10);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_11()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelKClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 11);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_12()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelLClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 12);
                PlayerPrefs.Save();
                levelname = "Beach";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_13()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelMClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 13);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_14()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelNClear") == "True")
            {
                PlayerPrefs.SetInt("EnvNumber", 14);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void level_15()
    {
        if (clickOnce)
        {
            if (PlayerPrefs.GetString("LevelOClear") == "True")
            {
                // Same pattern as the earlier level buttons; 15 is the highest EnvNumber written
                // here.
                PlayerPrefs.SetInt("EnvNumber", 15);
                PlayerPrefs.Save();
                levelname = "GamePlay";
                playSound();

                playAnim();
                AdsManager.Instance.hideBanner();
                AdsManager.Instance.hideLarge();
            }
            clickOnce = false;
        }
    }

    public void ToggleSound()
    {
        playSound();
        // The field is flipped and then saved; Update redraws the icons from the saved string each
        // frame, so the two agree once the save is done.
        SoundOn = !SoundOn;
        soundOnObj.SetActive(SoundOn);
        soundOffObj.SetActive(!SoundOn);
        if (SoundOn == false)
        {
            PlayerPrefs.SetString("SoundOn", "False");
        }
        else if (SoundOn == true)
        {
            PlayerPrefs.SetString("SoundOn", "True");
        }
        PlayerPrefs.Save();
    }

    public void musicOnFunc()
    {
        playSound();
        // Handler for the music-on icon: it turns music off when the stored value is True. The
        // icons switch to off whatever the stored value was.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            Bgaudio.Stop();

            PlayerPrefs.SetString("MusicOn", "False");
            PlayerPrefs.Save();


        }
        MusicOnObj.SetActive(false);
        MusicOffObj.SetActive(true);
    }

    public void musicOffFunc()
    {
        playSound();
        // Handler for the music-off icon: it restarts the background track and stores True only
        // when the stored value is exactly False.
        if (PlayerPrefs.GetString("MusicOn") == "False")
        {
            Bgaudio.Play();

            PlayerPrefs.SetString("MusicOn", "True");
            PlayerPrefs.Save();

        }
        MusicOnObj.SetActive(true);
        MusicOffObj.SetActive(false);

    }
    private void playSound()
    {
        // Reads the saved string rather than the SoundOn field, so click sounds follow whatever
        // value was last stored.
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            audio.PlayOneShot(btnclickSound);
        }


    }
    public void rate_us()
    {
        playSound();
        // Opens this game's store page, the same link that shareFunc sends.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.waterslide");
    }
    /// <summary>
    /// on click of privacy button open the url of privacy policy
    /// </summary>
    public void privacy_Func()
    {
        Application.OpenURL("http://www.developer.example/privacy.htm");
    }
   
    IEnumerator LoadALevel(string levelname)
    {
        // Assigns async from Application.LoadLevelAsync and then yields until that operation
        // completes.
        async = Application.LoadLevelAsync(levelname);
        yield return async;
    }

}

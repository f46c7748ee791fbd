/*
 * Plays a cached ad and, once the ad is destroyed, moves the player on through the game's levels.
 * Progress lives in the EnvNumber preference: after a level clear, LoadNextLevel raises it by one,
 * stores that level's clear flag and loads Beach or GamePlay, ending at mainMenu after 15. On game
 * over it instead reloads the scene whose GUI reported it. An ad error either switches to the GVR
 * ad path or goes straight to LoadNextLevel, depending on switchToGVRAds.
 */
using UnityEngine;
using AirpushSDK;
using UnityEngine.SceneManagement;


public class DemoAdShow : MonoBehaviour
{
    /// <summary>
    /// When true, an ad error calls VSToGVRAds on the switch script rather than moving on to the
    /// next scene.
    /// </summary>
    public bool switchToGVRAds;
    public SwitchAds AdsSwitchScript;
    public AdListenerManager m_AdListener;
    public CallAdManager m_adManager;
    /// <summary>
    /// Guards the level-clear chain so this instance advances EnvNumber at most once; set true in
    /// Start and cleared by whichever branch runs.
    /// </summary>
    bool once;

    void Start()
    {
        once = true;
        m_adManager.call_ShowCachedAd();
    }

    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so the handlers run only while this component
        // is enabled and are not added twice when it is re-enabled.
        m_AdListener.OnAdDestroyed += LoadNextLevel;
        m_AdListener.OnAdStarted += AdStarted;
        m_AdListener.OnErrorOccurred += AdError;

    }

    void OnDisable()
    {
        m_AdListener.OnAdDestroyed -= LoadNextLevel;
        m_AdListener.OnAdStarted -= AdStarted;
        m_AdListener.OnErrorOccurred -= AdError;
    }

    void LoadNextLevel()
    {

        // Reset on every call, whichever branch follows.
        TiltControl.reviveCounter = 0;
        // Game over takes priority: SimpleGUI's flag reloads GamePlay, otherwise GUIBeach's flag
        // reloads Beach, and either flag being set also skips the level-clear block below.
        if (SimpleGUI.isGameOver)
        {
            SceneManager.LoadScene("GamePlay");
        }

        else if (GUIBeach.GameOver == true)
        {
            SceneManager.LoadScene("Beach");
        }

        if (!GUIBeach.GameOver && !SimpleGUI.isGameOver)
        {
            // A level clear reported by either scene's GUI advances progress; if neither flag is
            // set, nothing loads.
            if (SimpleGUI.isLevelclear || (GUIBeach.isLevelclear))

            {


                // Each branch reads EnvNumber, stores the next value and that level's clear flag,
                // saves, then loads the next scene. For example, EnvNumber 4 becomes 5,
                // LeveldClear is set to True and Beach loads. Beach follows 1, 4, 8 and 11, and
                // GamePlay follows the rest. An unset EnvNumber reads as 0, matches no branch, and
                // no scene loads.
                if(PlayerPrefs.GetInt("EnvNumber") == 1 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 2);
                    PlayerPrefs.SetString("LevelaClear", "True");
                    // Save writes the preferences before the scene change rather than leaving them
                    // to a later automatic save.
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("Beach");
                    // Clearing once stops a repeat call on this instance from advancing a second
                    // level.
                    once = false;
                }
                else if(PlayerPrefs.GetInt("EnvNumber") == 2 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 3);
                    PlayerPrefs.SetString("LevelbClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;

                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 3 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 4);
                    PlayerPrefs.SetString("LevelcClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;

                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 4 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 5);
                    PlayerPrefs.SetString("LeveldClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("Beach");
                    once = false;

                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 5 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 6);
                    PlayerPrefs.SetString("LeveleClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;

                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 6 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 7);
                    PlayerPrefs.SetString("LevelFClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;

                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 7 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 8);
                    PlayerPrefs.SetString("LevelGClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;

                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 8 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 9);
                    PlayerPrefs.SetString("LevelHClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("Beach");
                    once = false;
                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 9 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 10);
                    PlayerPrefs.SetString("LevelJClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;
                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 10 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 11);
                    PlayerPrefs.SetString("LevelKClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;
                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 11 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 12);
                    PlayerPrefs.SetString("LevelLClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("Beach");
                    once = false;
                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 12 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 13);
                    PlayerPrefs.SetString("LevelMClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;
                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 13 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 14);
                    PlayerPrefs.SetString("LevelNClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;
                }
                else if (PlayerPrefs.GetInt("EnvNumber") == 14 && once)
                {
                    PlayerPrefs.SetInt("EnvNumber", 15);
                    PlayerPrefs.SetString("LevelOClear", "True");
                    PlayerPrefs.Save();
                    SceneManager.LoadScene("GamePlay");
                    once = false;
                }
                else if(PlayerPrefs.GetInt("EnvNumber") == 15 && once)
                {
                    // Level 15 is the end: EnvNumber stays at 15, so any later clear also returns
                    // to mainMenu.
                    SceneManager.LoadScene("mainMenu");
                    once = false;
                }

            }
        }

    }

    void AdStarted()
    {
    }

    void AdError()
    {
        Debug.Log("virtual failed to load in demo ad show");

        if (switchToGVRAds)
        {
            AdsSwitchScript.VSToGVRAds();
        }
        else
        {
            // Without the GVR fallback, a failed ad is treated like a finished one and the game
            // moves on.
            LoadNextLevel();
        }
    }

}

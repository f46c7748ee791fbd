/*
 * Requests a cached ad when the scene starts and moves on through listener events. A destroyed ad
 * loads the game via the switch script. An error calls VStoImmersv when VSAdsAtFirst is set, and
 * otherwise loads the game directly.
 */
using UnityEngine;
using AirpushSDK;

public class Demo : MonoBehaviour
{
    public AdListenerManager m_AdListener;
    public CallAdManager manager;
    bool once;
    public SwitchAds adSwitchScript;

    // Use this for initialization
    void Start()
    {
        // Restores normal time speed before the ad is requested.
        Time.timeScale = 1;
        once = true;
        manager.call_ShowCachedAd();
    }

    void OnEnable()
    {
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
        adSwitchScript.loadGame();
    }

    void AdStarted()
    {
    }

    void AdError()
    {
        if (adSwitchScript.VSAdsAtFirst)
        { adSwitchScript.VStoImmersv(); }
        else
        {
            LoadNextLevel();
        }

        Debug.Log("error occured");
    }
}

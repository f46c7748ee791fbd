// Stand-in for the VR cube ad SDK: the ad's settings, its player (cube mode) and its events. The ad
// loads once its object has started (unless a test says there is no ad to fill it), plays for adSeconds
// with the given objects hidden and audio paused, then closes, restores them and, for a rewarded ad,
// reports the reward. Its skip button ends it early. Prints one line for each step. The SDK's interstitial
// scene plays an ad that is not rewarded and, when it closes, loads InterstitialAdData.ReturnScene.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class CubeSettings : MonoBehaviour
{
	public bool isReward;
	public List<GameObject> objectsToHide = new List<GameObject>();
	public List<AudioSource> audioSources = new List<AudioSource>();
}

public class AdvrEventSystem : MonoBehaviour
{
	/// <summary>Stand-in only: when set, by a test's own call, no ad fills and loading fails.</summary>
	public static bool noFill;

	public event System.Action OnAdLoaded, OnAdFailed, OnRewardFinished;
	public event System.Action<long> OnSkipClicked;

	void Start()
	{
		Debug.Log(noFill ? "[VR cube ad] failed to load" : "[VR cube ad] loaded");
		if (noFill) OnAdFailed?.Invoke();
		else OnAdLoaded?.Invoke();
	}

	internal void RewardFinished() => OnRewardFinished?.Invoke();
	internal void SkipClicked(long milliseconds) => OnSkipClicked?.Invoke(milliseconds);
}

/// <summary>Lives on a child of the ad's object, beside its AdvrEventSystem.</summary>
public class CubeManager : MonoBehaviour
{
	public float adSeconds = 5;
	CubeSettings settings;
	float startedAt;
	internal event System.Action Closed;

	public void StartCubeMode()
	{
		settings = transform.parent.GetComponent<CubeSettings>();
		foreach (GameObject o in settings.objectsToHide) o.SetActive(false);
		foreach (AudioSource a in settings.audioSources) a.Pause();
		startedAt = Time.time;
		Debug.Log("[VR cube ad] playing");
		Invoke("EndCubeMode", adSeconds);
	}

	/// <summary>The ad closes: its object goes, the hidden objects and paused audio come back.</summary>
	void Restore()
	{
		settings.gameObject.SetActive(false);
		foreach (GameObject o in settings.objectsToHide) o.SetActive(true);
		foreach (AudioSource a in settings.audioSources) a.UnPause();
		Closed?.Invoke();
	}

	void EndCubeMode()
	{
		Restore();
		Debug.Log("[VR cube ad] finished");
		if (settings.isReward) GetComponent<AdvrEventSystem>().RewardFinished();
	}

	/// <summary>The ad's skip button.</summary>
	public void Skip()
	{
		if (!IsInvoking("EndCubeMode")) return;
		CancelInvoke();
		Restore();
		Debug.Log("[VR cube ad] skipped");
		GetComponent<AdvrEventSystem>().SkipClicked((long)((Time.time - startedAt) * 1000));
	}
}

/// <summary>The interstitial scene's ad, on the object with its CubeSettings: it plays once loaded, and when
/// it ends or is skipped, the scene it was opened from loads.</summary>
public class InterstitialCubeAd : MonoBehaviour
{
	void Awake()
	{
		var player = GetComponentInChildren<CubeManager>();
		player.Closed += () => SceneManager.LoadScene(InterstitialAdData.ReturnScene);
		GetComponentInChildren<AdvrEventSystem>().OnAdLoaded += player.StartCubeMode;
	}
}

/// <summary>Where an interstitial cube ad returns to when it closes.</summary>
public static class InterstitialAdData
{
	public static string ReturnScene;
}

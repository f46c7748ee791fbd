/*
 * Spawns a reward ad from a prefab when showAd is called and reacts to the events that its
 * AdvrEventSystem raises. The load event only sets a flag, and Update then starts cube mode on the
 * next frame. When the reward finishes, the ad object is hidden and the menu, game and VR setup
 * come back. A failure, a skip or the back button reloads "AdScene" instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardDemoScript : MonoBehaviour {
	public bool adStarted;
	public GameObject gameParent;
	bool adActive;
	public GameObject rewardAdPrefab;
	public GameObject menu;
	GameObject cloneAd;
	public GameObject rewardedAdObj;
	bool adLoaded;
	GameObject VRSetup;
	void Start () {
		adStarted = false;
		adActive = false;
		Time.timeScale = 1;
		// The VR setup object is looked up by its clone name and stays hidden until a reward
		// finishes.
		VRSetup = GameObject.Find("VRSetup(Clone)");
		if (VRSetup != null)
		VRSetup.SetActive(false);
	}

	void OnAdFinished()
	{
		adActive = false;
		rewardedAdObj.SetActive(false);
		menu.SetActive(true);
		gameParent.SetActive(true);
		
		if (VRSetup != null)
		VRSetup.SetActive(true);
	}

	void OnAdFailedToLoad()
	{
		adStarted = false;
		Application.LoadLevel("AdScene");
	}
	
	void OnSkip(long skipTime)
	{
		
		Application.LoadLevel("AdScene");
	}

	void Update ()
	{
		if (adLoaded)
		{
			cloneAd.GetComponentInChildren<CubeManager>().StartCubeMode();
			adLoaded = false;
		}
	}

	public void backBtn()
	{
		Application.LoadLevel("AdScene");
	}

	public void showAd()
	{
		// adActive is cleared only in OnAdFinished, so a second ad cannot spawn while one is
		// running.
		if (!adActive)
		{
			adStarted = true;
			revivePanelScript.revivePanelInstance.canclInvokeFtn();
			adActive=true;
			// The flag is set on the prefab itself, so the instantiated clone inherits isReward.
			rewardAdPrefab.GetComponent<CubeSettings>().isReward = true;
			cloneAd = (GameObject)Instantiate(rewardAdPrefab,new Vector3(0,0.6f,1.627f),Quaternion.identity);
			
			cloneAd.GetComponent<CubeSettings>().objectsToHide.Add(menu);
			

			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdFailed += OnAdFailedToLoad;
			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnRewardFinished += OnAdFinished;
			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnSkipClicked += OnSkip;
			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdLoaded += onAdLoaded;
		}
	}

	void onAdLoaded()
	{
		adLoaded = true;
	}


}

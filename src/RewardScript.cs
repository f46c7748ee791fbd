/*
 * Runs the same reward ad flow as the demo, with extra game hooks. showAd hides the menu, shows a
 * wait object until the ad loads, and adds bgMusic to the clone's CubeSettings audio list. A
 * finished reward restores the menu, the game and the VR setup, then calls tiltScript.reStartFtn.
 * A failure, a skip or the back button sets the listener volume to zero, calls
 * tiltScript.levelfail and reloads "AdScene".
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardScript : MonoBehaviour {
	public bool adStarted;
	public GameObject gameParent;
	bool adActive;
	public GameObject rewardAd;
	public GameObject menu;
	GameObject cloneAd;
	public TiltControl tiltScript;
	public GameObject rewardedAd; 
	GameObject VRSetup;
	public AudioSource bgMusic;
	public GameObject wait;
	bool adLoaded;
	void Start () {
		adStarted = false;
		adActive = false;
		Time.timeScale = 1;
		VRSetup = GameObject.Find("VRSetup(Clone)");
		if (VRSetup != null)
			VRSetup.SetActive(false);
	}

	void OnAdFinished()
	{
		adActive = false;
		rewardedAd.SetActive(false);
		menu.SetActive (true);
		wait.SetActive (false);
		gameParent.SetActive(true);
		tiltScript.reStartFtn();
		menu.SetActive (true);

		if (VRSetup != null)
			VRSetup.SetActive(true);
	}

	void Update ()
	{
		// The load callback only sets adLoaded, and cube mode starts here on the next Update,
		// after which the flag is reset.
		if (adLoaded)
		{
			cloneAd.GetComponentInChildren<CubeManager>().StartCubeMode();
			adLoaded = false;
		}
	}

	void OnAdFailedToLoad()
	{
		adStarted = false;
		// The global listener volume is zeroed before the reload, and nothing in this class sets
		// it back.
		AudioListener.volume = 0;
		tiltScript.levelfail();
		Application.LoadLevel("AdScene");
	}
	
	void OnSkip(long skipTime)
	{
		AudioListener.volume = 0;
		tiltScript.levelfail();

		Application.LoadLevel("AdScene");
	}

	public void backBtn()
	{
		AudioListener.volume = 0;
		tiltScript.levelfail();
		Application.LoadLevel("AdScene");
	}

	public void showAd()
	{
		if (!adActive)
		{
			
			adStarted = true;
			revivePanelScript.revivePanelInstance.canclInvokeFtn();
			adActive=true;
			rewardAd.GetComponent<CubeSettings>().isReward= true;
			cloneAd = (GameObject)Instantiate(rewardAd,new Vector3(0,0.6f,1.627f),Quaternion.identity);
			menu.SetActive(false);
			wait.SetActive(true);
			// bgMusic goes into the clone's audioSources list rather than being stopped here.
			cloneAd.GetComponent<CubeSettings>().audioSources.Add(bgMusic);

			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdFailed += OnAdFailedToLoad;
			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnRewardFinished += OnAdFinished;
			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnSkipClicked += OnSkip;
			cloneAd.GetComponentInChildren<AdvrEventSystem>().OnAdLoaded += onAdLoaded;

		}
	}

	void onAdLoaded()
	{
		adLoaded = true;
		// Hides the wait indicator that showAd turned on.
		wait.SetActive (false);
	}
}

/*
 * Shows the splash screen and requests an interstitial ad. The background appears after 2 s. At 5
 * s the main menu begins loading asynchronously, and Update moves a loading bar and a cart graphic
 * with the load progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class splash : MonoBehaviour {

	public Image loadingBar;

	AsyncOperation async;

	public GameObject Bg;

	public RectTransform cart;

	float startingPoint;

	// Use this for initialization
	void Start () {

		// Invoke uses scaled time, so a time scale of 1 keeps both timers running even if an
		// earlier scene left the game paused.
		Time.timeScale = 1;

		startingPoint = cart.localPosition.x;

		Invoke ("BgOn", 2);
		Invoke ("LoadLevel", 5);

		AdsManager.Instance.ShowInterstitail();
	}

	void BgOn() {
		
		Bg.SetActive(true);
	}

	
	// Update is called once per frame
	void Update () {

		if (async != null)
		{
			loadingBar.fillAmount = async.progress;
			// The cart moves right 700 units per unit of progress. For example, progress 0.5 puts
			// it 350 units past its starting x.
			cart.localPosition = new Vector3(startingPoint + (async.progress * 700), cart.localPosition.y, cart.localPosition.z);
		}
	}

	void LoadLevel() { 

		StartCoroutine(LoadALevel("mainMenu"));

		MainMenuScript.showAd = true;
		MainMenuScript.isLevelSelect = true;
	}

	IEnumerator LoadALevel(string levelName)
	{
		async = SceneManager.LoadSceneAsync(levelName);
		yield return async;
	}
}

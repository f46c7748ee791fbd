using UnityEngine;

public class showImmersvAD : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		// Time scale persists across scene loads, so it is reset to 1 here.
		Time.timeScale = 1;
			ImmersiveAds.ImmersvAdsInstance.showAd ();
		
	}

}

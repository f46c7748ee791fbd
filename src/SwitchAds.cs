using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Where the VS ad demos go next: back to the level scene saved under "name", to the Immersv ad, or to
/// the GVR ad scene.
/// </summary>
public class SwitchAds : MonoBehaviour {

	public bool VSAdsAtFirst;

	public void loadGame()
	{
		SceneManager.LoadScene(PlayerPrefs.GetString("name"));
	}

	public void VStoImmersv()
	{
		SceneManager.LoadScene("Immersv");
	}

	public void VSToGVRAds()
	{
		SceneManager.LoadScene("GVR Ad Scene");
	}
}

using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The Beach scene's end of level, as SimpleGUI does it for GamePlay: other scripts set the static flags,
/// the game over or level clear panel shows, and AdScene loads a second later.
/// </summary>
public class GUIBeach : MonoBehaviour
{
	public static bool GameOver;
	public static bool isLevelclear;
	public GameObject gmOvrpanel;
	public GameObject LvlClearPanel;

	void Start ()
	{
		// The flags are static and outlive the scene, so each load starts with both cleared.
		GameOver = false;
		isLevelclear = false;
		gmOvrpanel.SetActive (false);
		LvlClearPanel.SetActive (false);
	}

	void Update ()
	{
		if (GameOver) {
			AudioListener.volume = 0;
			gmOvrpanel.SetActive (true);
		}
		if (isLevelclear) {
			AudioListener.volume = 0;
			LvlClearPanel.SetActive (true);
		}
		if ((GameOver || isLevelclear) && !IsInvoking ("AutoReload")) {
			Invoke ("AutoReload", 1f);
		}
	}

	void AutoReload() {
		Time.timeScale = 1;
		SceneManager.LoadScene ("AdScene");
	}
}

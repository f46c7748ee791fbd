/*
 * Button handlers for the result and menu screens. The main handlers zero
 * TiltControl.reviveCounter before loading a scene. restartFtn and nextFtn choose between GamePlay
 * and Beach from the static game-over and level-clear flags that playerControl sets. nextFtn also
 * moves the saved EnvNumber progression forward one step and records a per-level cleared key. The
 * remaining handlers load ad and demo scenes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class clickManagr : MonoBehaviour {

	/// <summary>
	/// Guards the progression chain in nextFtn, so this instance moves EnvNumber forward at most
	/// once, even if the button is pressed again before the next scene takes over.
	/// </summary>
	bool once;

	// Use this for initialization
	void Start () {

		once = true;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void menuFtn() {

		TiltControl.reviveCounter = 0;

		SceneManager.LoadScene("mainMenu");
	}

	/// <summary>
	/// Reloads the level whose flag is set, with SimpleGUI checked before GUIBeach in each pair. If
	/// no flag is set, nothing is loaded.
	/// </summary>
	public void restartFtn() {
		TiltControl.reviveCounter = 0;

		if(SimpleGUI.isGameOver){
		
			SceneManager.LoadScene("GamePlay");

		}
		else if(GUIBeach.GameOver) {

			SceneManager.LoadScene("Beach");
		}

		if(SimpleGUI.isLevelclear){
		
			SceneManager.LoadScene("GamePlay");

		}
		else if(GUIBeach.isLevelclear) {

			SceneManager.LoadScene("Beach");
		}
		
	}

	public void shopFtn() {

		TiltControl.reviveCounter = 0;

		SceneManager.LoadScene("Shop");

	}

	public void nextFtn() {
		
		TiltControl.reviveCounter = 0;

		// After a game over, Next replays the same level instead of moving forward.
		if(SimpleGUI.isGameOver){
			
			SceneManager.LoadScene("GamePlay");
			
		}
		else if(GUIBeach.GameOver) {
			
			SceneManager.LoadScene("Beach");
		}

		// Progression runs only when neither game-over flag is set and at least one level-clear
		// flag is.
		if(GUIBeach.GameOver == false && SimpleGUI.isGameOver == false){

			if(SimpleGUI.isLevelclear || GUIBeach.isLevelclear){
				
				// Each step reads EnvNumber N (1 to 14), stores N+1 and sets its cleared key to
				// "True". For example, 1 becomes 2, "LevelaClear" is set and Beach loads. Beach
				// follows 1, 4, 8 and 11, and GamePlay follows the others. Any value outside 1 to
				// 15, including the 0 that GetInt returns for a missing key, loads nothing.
				if(PlayerPrefs.GetInt("EnvNumber")==1 && once){

					PlayerPrefs.SetInt("EnvNumber",2);

					PlayerPrefs.SetString("LevelaClear", "True");

					// Writes the new EnvNumber and cleared key to storage before the scene
					// changes.
					PlayerPrefs.Save();

					SceneManager.LoadScene("Beach");

					once = false;

				}else if(PlayerPrefs.GetInt("EnvNumber")==2 && once){

					PlayerPrefs.SetInt("EnvNumber",3);

					PlayerPrefs.SetString("LevelbClear", "True");

					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;

				}else if(PlayerPrefs.GetInt("EnvNumber")==3 && once){
					
					PlayerPrefs.SetInt("EnvNumber",4);

					PlayerPrefs.SetString("LevelcClear", "True");

					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==4 && once){

					PlayerPrefs.SetInt("EnvNumber",5);

					PlayerPrefs.SetString("LeveldClear", "True");

					PlayerPrefs.Save();

					SceneManager.LoadScene("Beach");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==5 && once){

					PlayerPrefs.SetInt("EnvNumber",6);

					PlayerPrefs.SetString("LeveleClear", "True");

					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==6 && once){
					
					PlayerPrefs.SetInt("EnvNumber",7);

					PlayerPrefs.SetString("LevelFClear", "True");

					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==7 && once){
					
					PlayerPrefs.SetInt("EnvNumber",8);

					PlayerPrefs.SetString("LevelGClear", "True");

					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==8 && once){

					PlayerPrefs.SetInt("EnvNumber",9);

					PlayerPrefs.SetString("LevelHClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("Beach");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==9 && once){

					PlayerPrefs.SetInt("EnvNumber",10);
					
					PlayerPrefs.SetString("LevelJClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==10 && once){

					PlayerPrefs.SetInt("EnvNumber",11);
					
					PlayerPrefs.SetString("LevelKClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==11 && once){

					PlayerPrefs.SetInt("EnvNumber",12);
					
					PlayerPrefs.SetString("LevelLClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("Beach");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==12 && once){

					PlayerPrefs.SetInt("EnvNumber",13);
					
					PlayerPrefs.SetString("LevelMClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==13 && once){

					PlayerPrefs.SetInt("EnvNumber",14);
					
					PlayerPrefs.SetString("LevelNClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");

					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==14 && once){

					PlayerPrefs.SetInt("EnvNumber",15);
					
					PlayerPrefs.SetString("LevelOClear", "True");
					
					PlayerPrefs.Save();

					SceneManager.LoadScene("GamePlay");
					
					once = false;
					
				}else if(PlayerPrefs.GetInt("EnvNumber")==15 && once){

					// The last level returns to the main menu and leaves EnvNumber and the cleared
					// keys unchanged.
					SceneManager.LoadScene("mainMenu");
					
					once = false;
					
				}
			}
		}
		
	}
	public void interstitialAD()
	{
		// The scene name goes into a static field, so it outlives this scene when
		// InterstitialScene replaces it.
		InterstitialAdData.ReturnScene = "GVR Ad Scene";
		SceneManager.LoadScene("InterstitialScene");
		print("inside click");
	}

	public void rewardedVideoFtn()
	{
		print("inside click");
		SceneManager.LoadScene("RewardDemoScene");
	}

	public void backToAdScene()
	{
		SceneManager.LoadScene("Standard_sample");
		print("inside click");
	}

	public void backToGVRScene()
	{
		SceneManager.LoadScene("GVR Ad Scene");
		print("inside click");
	}

	public void backToCubeDemo() {
		SceneManager.LoadScene("CubeDemoScene");
	}
}

/*
 * Controls the player in a runner level. It picks the character model from the saved "Player"
 * choice and starts play after a fixed intro delay. Collisions and triggers handle hurdles,
 * pickups, tunnels, coins and the finishing water. Magnet, ball and boost last while Update drains
 * their UI fill bars, and shield, slow-down and hit recovery end on Invoke timers. State is shared
 * through static flags and by writing the game-over and level-clear flags of SimpleGUI and
 * GUIBeach. Speed changes go to hoMove on the player's parent.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class playerControl : MonoBehaviour {

	public TiltControl tiltScript;

	AudioSource audio;
	
	public AudioClip coinSound;

	public AudioClip bucketSound;

	public AudioClip BoostSound;

	public AudioClip ballpickupSound;

	public AudioClip boatSound;

	public AudioClip magnetSound;

	public AudioClip hitSound;

	public Text coinText1;

	public Text coinText2;

	/// <summary>
	/// Running coin total. It is seeded from the saved TotalCoins in Start and written back on
	/// every coin.
	/// </summary>
	int coinCounter;

	/// <summary>
	/// Counts unshielded hurdle hits. The heart icons disappear right to left at 1, 2 and 3 hits,
	/// and 3 ends the run.
	/// </summary>
	int healthCounter;

	public GameObject splashEffect;

	public GameObject duck;

	public GameObject boostEffect;

	public GameObject startPanel;

	public GameObject coinEffect;

	public GameObject ballEffect;

	public Transform player;

	/// <summary>
	/// Character model chosen in Start; its Animator is cached in anim.
	/// </summary>
	Transform child;

	/// <summary>
	/// Last value sent to hoMove.ChangeSpeed by the boost, its expiry and the slow-down.
	/// </summary>
	float speed;

	public static bool isGameStart;

	/// <summary>
	/// Static, so moveForward instances read it to pull collectibles toward the player.
	/// </summary>
	public static bool isMagnet;

	public Image BoostBar;
	
	public Image MagnetBar;

	public Image ballBar;

	public Image BoostBar2;
	
	public Image MagnetBar2;
	
	public Image ballBar2;
	
	Animator anim;

	public GameObject magEffectObj;

	public GameObject BallEffectObj;

	public GameObject BoostEffectObj;

	public GameObject set_1;

	public GameObject set_2;

	public GameObject set_3;

	public GameObject drops;

	public GameObject magEffectObj_2;
	
	public GameObject BallEffectObj_2;
	
	public GameObject BoostEffectObj_2;

	bool isBoost;

	bool isBall;

	bool isShield;

	bool isSlowDown;

	public GameObject left;

	public GameObject center;

	public GameObject right;

	public GameObject left2;

	public GameObject center2;

	public GameObject right2;

	public GameObject shieldEffect;

	/// <summary>
	/// True while a hurdle hit may register. A hit clears it and animOff restores it 1.5 s later,
	/// so one hurdle contact counts once.
	/// </summary>
	bool doOnce;

	public static bool isTunnelStart;

	public static bool isJump;

	/// <summary>
	/// 1 in GamePlay and 2 in Beach. In any other scene it stays 0 and the level-specific branches
	/// do nothing.
	/// </summary>
	int Level_ID;

	public Transform boy;
	public Transform male;
	public Transform female;
	public Transform defaultPlayer;

	public Transform mainCam;

	/// <summary>
	/// Stops the death sequence from being queued every frame while healthCounter stays at 3.
	/// animOff also reads it to decide whether to resume movement.
	/// </summary>
	bool dieOnce;

	/// <summary>
	/// Hurdle from the last hit, hidden later by animOff.
	/// </summary>
	GameObject tempObj;

	public GameObject snowEffect;

	public GameObject rainEffect;
	// Use this for initialization
	void Start () {

		dieOnce = true;

		// Saved choices 1, 2 and 3 map to boy, male and female. Any other value, including 0 from
		// a missing key, uses defaultPlayer.
		if(PlayerPrefs.GetInt("Player") == 1)
		{
			child = boy;
		}
		else if(PlayerPrefs.GetInt("Player") == 2)
		{
			child = male;
		}
		else if(PlayerPrefs.GetInt("Player") == 3)
		{
			child = female;
		}
		else
		{
			child = defaultPlayer;
		}

		duck = GameObject.FindGameObjectWithTag("duck");

		doOnce = true;

		healthCounter = 0;

		isMagnet = false;

		isGameStart = false;

		audio = GetComponent<AudioSource>();

		anim = child.GetComponent<Animator>();

		// Until this delay ends, isGameStart stays false and startANim has not yet enabled the
		// parent's hoMove.
		Invoke("startANim",4.683f);

		// With int arguments, Random.Range excludes the upper bound, so temp is 0, 1 or 2 and
		// exactly one set is switched on.
		int temp = Random.Range(0,3);

		if(temp == 0)
		{
			set_1.SetActive(true);
		}
		else if(temp == 1)
		{
			set_2.SetActive(true);
		}
		else if(temp == 2)
		{
			set_3.SetActive(true);
		}

		if(Application.loadedLevelName.Equals("GamePlay"))
		{
			Level_ID = 1;
		}
		else if(Application.loadedLevelName.Equals("Beach"))
		{
			Level_ID = 2;
		}

		isJump = false;

		coinCounter = PlayerPrefs.GetInt("TotalCoins");

	}

	void startANim()
	{
		isGameStart = true;
		startPanel.SetActive(false);
		transform.parent.GetComponent<hoMove>().enabled = true;
	}
	// Update is called once per frame
	void Update () {
	
		// Both labels are redrawn from PlayerPrefs every frame, not from coinCounter.
		coinText1.text = PlayerPrefs.GetInt("TotalCoins").ToString();

		coinText2.text = PlayerPrefs.GetInt("TotalCoins").ToString();

		if(isMagnet)
		{
			// Each frame removes 0.015 of the fill. Image.fillAmount clamps to 0..1, so a full bar
			// empties after 67 frames and the magnet ends on the next frame. That is about 1.1 s
			// at 60 fps, so the length depends on frame rate. Only MagnetBar is tested, and
			// MagnetBar2 follows it.
			if(MagnetBar.fillAmount > 0)
			{
				MagnetBar.fillAmount -= 0.015f;

				MagnetBar2.fillAmount -= 0.015f;
			}
			else
			{

				magEffectObj.SetActive(false);
				
				magEffectObj_2.SetActive(false);

				// Refilled so the next pickup starts from a full bar.
				MagnetBar.fillAmount = 1.0f;

				MagnetBar2.fillAmount = 1.0f;

				isMagnet = false;
			}
		}

		// Same drain and timing as the magnet. Expiry also hides ballEffect.
		if(isBall)
		{
			if(ballBar.fillAmount > 0)
			{
				ballBar.fillAmount -= 0.015f;

				ballBar2.fillAmount -= 0.015f;
			}
			else
			{

				BallEffectObj.SetActive(false);
				
				BallEffectObj_2.SetActive(false);

				ballEffect.SetActive(false);
				
				ballBar.fillAmount = 1.0f;

				ballBar2.fillAmount = 1.0f;

				isBall = false;
			}
		}
		if(healthCounter == 1)
		{
			right.SetActive(false);
			right2.SetActive(false);
		}
		else if(healthCounter == 2)
		{
			right.SetActive(false);
			center.SetActive(false);

			right2.SetActive(false);
			center2.SetActive(false);
		}
		else if(healthCounter == 3 && dieOnce)
		{
			dieOnce = false;
			right.SetActive(false);
			center.SetActive(false);
			left.SetActive(false);

			right2.SetActive(false);
			center2.SetActive(false);
			left2.SetActive(false);

			// The level fails two seconds after the third hit, through late and levelfail.
			Invoke("late", 2f);
		}
		if(isBoost)
		{
			if(BoostBar.fillAmount > 0)
			{
				BoostBar.fillAmount -= 0.015f;

				BoostBar2.fillAmount -= 0.015f;
			}
			else
			{
				BoostBar.fillAmount = 1;

				BoostBar2.fillAmount = 1;

				BoostEffectObj.SetActive(false);
				BoostEffectObj_2.SetActive(false);

				// When a boost ends, speed drops to 30 on GamePlay and 10 elsewhere, down from 50
				// and 15 while boosted.
				if(Level_ID == 1)
				{
					speed = 30;
				}
				else
				{
					speed = 10;
				}
				player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);

				boostEffect.SetActive(false);

				isBoost = false;
			}
		}	
	}

	/// <summary>
	/// Resets the hit count and shows all six heart icons. Setting dieOnce again lets a later third
	/// hit end the run.
	/// </summary>
	public void reviveFtn(){
		healthCounter = 0;
		dieOnce = true;
		right.SetActive(true);
		center.SetActive(true);
		left.SetActive(true);
		right2.SetActive(true);
		center2.SetActive(true);
		left2.SetActive(true);
	}

	/// <summary>
	/// Sets only the current level's game-over flag and clears the other three.
	/// clickManagr.restartFtn and nextFtn read these flags to choose a scene.
	/// </summary>
	void levelfail()
	{
		if(Level_ID == 1)
		{
			SimpleGUI.isGameOver = true;
			GUIBeach.GameOver = false;
			SimpleGUI.isLevelclear = false;
			GUIBeach.isLevelclear = false;
		}
		else if(Level_ID == 2)
		{
			GUIBeach.GameOver = true;
			SimpleGUI.isGameOver = false;
			SimpleGUI.isLevelclear = false;
			GUIBeach.isLevelclear = false;
		}
	}
	void late()
	{
		levelfail();
	}
	/// <summary>
	/// Runs 1.5 s after a counted hit. Movement resumes only while dieOnce is still true, so after
	/// the third hit the player stays paused. The struck hurdle is hidden and hits are allowed
	/// again.
	/// </summary>
	void animOff()
	{
		if(dieOnce)
		{
			player.transform.parent.GetComponent<hoMove>().Resume();
		}

		tempObj.SetActive(false);
	
		isJump = false;
		TiltControl.playIdle = true;
		doOnce = true;
		
	}
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "hurdle")
		{
			if(!isShield)
			{

				// Contacts before animOff runs are ignored, so touching several hurdles at once
				// costs one health.
				if(doOnce)
				{
					healthCounter++;

					duck.SetActive(false);

					tempObj = col.transform.gameObject;

					// The complement of FreezeAll clears every constraint flag, so the hurdle can
					// move and rotate freely.
					tempObj.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezeAll;

					player.transform.parent.GetComponent<hoMove>().Pause();

					isJump = true;

					if(PlayerPrefs.GetString("SoundOn") == "True")
					{
						audio.PlayOneShot(hitSound);
					}
					Invoke("animOff",1.5f);
					doOnce = false;
				}
			}
			else
			{
				// A shield absorbs one hit. It is used up, no health is lost, movement is not
				// paused and the hurdle is still released. Camera shake applies only in Beach.
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(hitSound);
				}
				if(Application.loadedLevelName.Equals("Beach"))
				{
					mainCam.GetComponent<cameraShake>().shakeDuration = 0.35f;
				}						
				shieldEffect.SetActive(false);
				isShield = false;

				tempObj = col.transform.gameObject;
				
				tempObj.GetComponent<Rigidbody>().constraints = ~RigidbodyConstraints.FreezeAll;
			}
		}

		// Ball, Bucket and Boost are matched by object name; the other pickups are matched by tag.
		if(col.gameObject.name == "Ball")
		{						
			isBall = true;

			ballEffect.SetActive(true);

			BallEffectObj.SetActive(true);
			
			BallEffectObj_2.SetActive(true);

			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(ballpickupSound);
			}

		}

		if(col.gameObject.tag == "TunnelStart")
		{
			isTunnelStart = true;
			// Weather is hidden inside tunnels: snow for EnvNumber 6, 11 and 14, rain for 3, 8 and
			// 13. TunnelEnd shows it again for the same values.
			if(PlayerPrefs.GetInt("EnvNumber") == 6 || PlayerPrefs.GetInt("EnvNumber") == 11 || PlayerPrefs.GetInt("EnvNumber") == 14)
			{
				snowEffect.SetActive(false);
			}

			if(PlayerPrefs.GetInt("EnvNumber") == 3 || PlayerPrefs.GetInt("EnvNumber") == 8 || PlayerPrefs.GetInt("EnvNumber") == 13)
			{
				rainEffect.SetActive(false);
			}
		}

		if(col.gameObject.tag == "TunnelEnd")
		{
			isTunnelStart = false;
			if(PlayerPrefs.GetInt("EnvNumber") == 6 || PlayerPrefs.GetInt("EnvNumber") == 11 || PlayerPrefs.GetInt("EnvNumber") == 14)
			{
				snowEffect.SetActive(true);
			}

			if(PlayerPrefs.GetInt("EnvNumber") == 3 || PlayerPrefs.GetInt("EnvNumber") == 8 || PlayerPrefs.GetInt("EnvNumber") == 13)
			{
				rainEffect.SetActive(true);
			}
		}

		if(col.gameObject.name == "Bucket")
		{
			col.gameObject.SetActive(false);

			splashEffect.SetActive(true);

			if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(bucketSound);
				}
			drops.SetActive(true);
			Invoke("bucketOff",1);

			// Only one dropsOff can be pending, so a second bucket within 5 s does not extend the
			// drops.
			if(!IsInvoking("dropsOff"))
			Invoke("dropsOff",5);


		}
		if(col.gameObject.name == "Boost")
		{
			BoostEffectObj.SetActive(true);

			BoostEffectObj_2.SetActive(true);


				isBoost = true;

				col.gameObject.SetActive(false);

				boostEffect.SetActive(true);

				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					audio.PlayOneShot(BoostSound);
				}			
			// Boost speed is 50 on GamePlay and 15 on Beach. In other scenes speed keeps its
			// previous value.
			if(Level_ID == 1)
			{
				speed = 50;
			}
			else if(Level_ID == 2)
			{
				speed = 15;
			}
			player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);

		}

		if(col.gameObject.tag == "shield")
		{
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(ballpickupSound);
			}

			isShield = true;
			
			shieldEffect.SetActive(true);
			
			col.gameObject.SetActive(false);
			
			// The shield lasts five seconds unless a hurdle uses it up first.
			Invoke("shieldOff",5);
		}

		if(col.gameObject.tag == "SlowDown")
		{
			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(ballpickupSound);
			}

			isSlowDown = true;
			
			col.gameObject.SetActive(false);

			// Slow-down sets speed 5 for three seconds.
			speed = 5;

			player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);
			
			Invoke("slowDowndOff",3);
		}
	}
	void shieldOff()
	{
		isShield = false;
		shieldEffect.SetActive(false);
	}

	/// <summary>
	/// Restores speed 10 only when Level_ID is 2; otherwise the slow-down speed is left in place.
	/// </summary>
	void slowDowndOff()
	{
		isSlowDown = false;
		if(Level_ID == 2)
		{
			speed = 10;
			player.transform.parent.GetComponent<hoMove>().ChangeSpeed(speed);
		}
	}
	void dropsOn()
	{
		drops.SetActive(true);
	}

	void dropsOff()
	{
		drops.SetActive(false);
	}

	void ballOff()
	{
		ballBar.fillAmount = 1.0f;
		
		ballBar2.fillAmount = 1.0f;

		ballEffect.SetActive(false);

		isBall = false;
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.name == "Magnet")
		{

			other.gameObject.SetActive(false);

			magEffectObj.SetActive(true);

			magEffectObj_2.SetActive(true);

			isMagnet = true;

			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
				audio.PlayOneShot(magnetSound);
			}

		}

		if(other.gameObject.tag == "water")
		{
			// Touching water marks the level cleared 0.85 s later, through delay.
			Invoke("delay",0.85f);
		}

		if(other.gameObject.tag == "coin")
		{
			// Each coin is saved immediately, so the total is kept even if the level is left
			// mid-run.
			coinCounter++;

			PlayerPrefs.SetInt("TotalCoins",coinCounter);

			PlayerPrefs.Save();

			coinEffect.SetActive(true);

			Invoke("coinEffectOff",1);

			other.gameObject.SetActive(false);

			if(PlayerPrefs.GetString("SoundOn") == "True")
			{
			audio.PlayOneShot(coinSound,0.75f);
			}

		}
	}

	/// <summary>
	/// Sets the current level's clear flag. Nothing is set when Level_ID is 0.
	/// </summary>
	void delay(){
		if(Level_ID == 1)
		{
			SimpleGUI.isLevelclear = true;
		}
		else if(Level_ID == 2)
		{
			GUIBeach.isLevelclear = true;
		}
	}

	void bucketOff()
	{
		splashEffect.SetActive(false);

	}

	void effectOff()
	{
		BoostBar.fillAmount = 1;
		
		BoostBar2.fillAmount = 1;



		isBoost = false;

		boostEffect.SetActive(false);

		if(Level_ID == 1)
		{
			speed = 40;
		}
		else
		{
			speed = 10;
		}

		player.GetComponent<hoMove>().ChangeSpeed(speed);
	}

	void coinEffectOff() {

		coinEffect.SetActive(false);
	}

	IEnumerator flashPlayer()
	{
		child.Find("geo/head").GetComponent<Renderer>().enabled = false;
		child.Find("geo/chest").GetComponent<Renderer>().enabled = false;
		child.Find("geo/legs").GetComponent<Renderer>().enabled = false;
		
		yield return new WaitForSeconds(0.05f);
		
		child.Find("geo/head").GetComponent<Renderer>().enabled = true;
		child.Find("geo/chest").GetComponent<Renderer>().enabled = true;
		child.Find("geo/legs").GetComponent<Renderer>().enabled = true;
		
		yield return new WaitForSeconds(0.05f);
		child.Find("geo/head").GetComponent<Renderer>().enabled = false;
		child.Find("geo/chest").GetComponent<Renderer>().enabled = false;
		child.Find("geo/legs").GetComponent<Renderer>().enabled = false;
		
		yield return new WaitForSeconds(0.05f);
		
		child.Find("geo/head").GetComponent<Renderer>().enabled = true;
		child.Find("geo/chest").GetComponent<Renderer>().enabled = true;
		child.Find("geo/legs").GetComponent<Renderer>().enabled = true;
		
		yield return new WaitForSeconds(0.05f);
		child.Find("geo/head").GetComponent<Renderer>().enabled = false;
		child.Find("geo/chest").GetComponent<Renderer>().enabled = false;
		child.Find("geo/legs").GetComponent<Renderer>().enabled = false;
		
		yield return new WaitForSeconds(0.05f);
		
		child.Find("geo/head").GetComponent<Renderer>().enabled = true;
		child.Find("geo/chest").GetComponent<Renderer>().enabled = true;
		child.Find("geo/legs").GetComponent<Renderer>().enabled = true;

	}

}

/*
 * Steers, leans and animates the rider from horizontal input and handles falling off. Start picks
 * the character from PlayerPrefs and a level ID from the scene name. FixedUpdate reads the
 * keyboard axis in the editor or the accelerometer on a device, moves the object sideways within
 * per-level bounds and, on a hard tilt at an edge, pauses hoMove and starts a ThrowSimulation
 * throw. Update turns the flags FixedUpdate sets into Animator states and a lean. After a fall,
 * reviveFtn and levelfail raise the game-over flag, and showRewardedVideo and reStartFtn switch to
 * the ad view and back.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class TiltControl : MonoBehaviour
{
	Vector3 dir;
	Vector3 dir1;
	float steer;
	Animator anim;


	bool playRight = false;
	bool playLeft = false;
	/// <summary>
	/// Static so other scripts can ask for the idle animation; Update clears it once the state has
	/// been set.
	/// </summary>
	public static bool playIdle = false;
	public Transform Parent;
	public Transform cam1;
	public Transform cam2;
	public Transform targetRight;
	public Transform targetLeft;
	public Transform player;
	bool moveRight = false;
	bool moveLeft = false;
	AudioSource audio;
	public	AudioClip dethSound;
	bool playOnceaudio;
	float timer ;
	int Level_ID;
	public	Transform boy,male,female,defaultPlayer;
	public	bool dieOnce=true;
	float HighRange,lowRange;
	public	playerControl playerScript;
	public GameObject gameParent,AdParent,mainCamera,camSplash;
	public	AudioListener itselfListener;

	Vector3 lastPos,lastRot;
	public static int reviveCounter;
	void Start(){

		dieOnce = true;
		playOnceaudio = true;

// Any saved value other than 1, 2 or 3 uses the default character; the chosen transform's Animator
// drives the animation below.
if (PlayerPrefs.GetInt ("Player") == 1) {
			player=	boy  ;
		
		}
		else if (PlayerPrefs.GetInt ("Player") == 2) {
		player=	male  ;
		
		}
		else if (PlayerPrefs.GetInt ("Player") == 3) {
		player=	female  ;
			
	

		}
		else {
		player=	defaultPlayer  ;
			

		}
		audio = GetComponent<AudioSource>();
		anim= player.GetComponent<Animator>();

		// Only GamePlay and Beach get an ID; elsewhere Level_ID stays 0 and FixedUpdate applies no
		// sideways movement.
		if (Application.loadedLevelName.Equals ("GamePlay")) {
			Level_ID = 1;
		} else if (Application.loadedLevelName.Equals ("Beach")) {
			Level_ID = 2;
		}
		playIdle=true;
	}

	void Update(){

		// Animator states: 2 for playRight, 1 for playLeft, 0 for idle and 3 while jumping. Each
		// one-shot flag is cleared once used, and only the jump state is set while hoMove.isClear
		// holds.
		if(playRight && !playerControl.isJump  && !hoMove.isClear){

			anim.SetInteger("state",2);
			playRight=false;
		}
		 else if(playLeft && !playerControl.isJump && !hoMove.isClear ){
			anim.SetInteger("state",1);
			playLeft=false;

		}
		 else if(playIdle && !playerControl.isJump && !hoMove.isClear ){
			anim.SetInteger("state",0);
			playIdle=false;
			}
		else if(playerControl.isJump && !playRight && !playLeft ){
			anim.SetInteger("state",3);}
		
		// tilt on LEFT-RIGHT
		if(playerControl.isGameStart){
			// Outside a dead zone of 0.07 the object leans toward ±60° on z, easing by 5·deltaTime
			// each frame; inside it, it eases back to 0 and requests idle.
			if(steer>0.07f)
			{
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.LerpAngle (transform.localEulerAngles.z, 60, 5 * Time.deltaTime));

				}
			else if(steer<-0.07f)
			{

				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.LerpAngle (transform.localEulerAngles.z, -60, 5 * Time.deltaTime));


				}
			else
			{	playIdle=true;
				transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x,transform.localEulerAngles.y,Mathf.LerpAngle (transform.localEulerAngles.z, 0, Time.deltaTime*6));

				}

				}

	}

	void FixedUpdate()
	{

		if(playerControl.isGameStart){

			if(Application.isEditor)
			{
				// The editor reads the Horizontal axis and builds read accelerometer x, both into
				// steer and dir.x.
				steer=Input.GetAxis("Horizontal");
				dir = Vector3.zero;
				
				dir.x =Input.GetAxis("Horizontal");
			}
			else{
				dir = Vector3.zero;
				dir.x = Input.acceleration.x;
				steer = Input.acceleration.x;
			}

			if(playerControl.isJump){

				playRight=false;
				playLeft=false;

			}
			else if(!playerControl.isJump){
				
				// Negative input sets playRight and positive sets playLeft, so left input gives
				// Animator state 2; an input of exactly zero leaves the flags unchanged.
				if(dir.x<0){
					
					playRight=true;
					playLeft=false;

				}else if(dir.x>0){	

					playLeft=true;
					playRight=false;
				}
			}


			// Normalizing only above length 1 caps the speed without shrinking small tilts.
			if (dir.sqrMagnitude > 1) 
				dir.Normalize();
			

			// Inside FixedUpdate, Time.deltaTime returns the fixed step. Example: a tilt of 0.5
			// with a 0.02 s step moves 0.5 × 0.02 × 30 = 0.3 units per step.
			dir *= Time.deltaTime;
			
			if(Level_ID==1)
			{	
				HighRange=2.6f;

				lowRange=-2.6f;

				// Movement is free inside (lowRange, HighRange]; past either bound only input
				// pointing back toward the centre moves the object, so one step can overshoot a
				// bound but the object cannot keep going.
				if(transform.localPosition.x <= HighRange && transform.localPosition.x > lowRange )
				{
					transform.localPosition += new Vector3(dir.x*30f,0,0);
				}	
				else if(transform.localPosition.x <= lowRange && dir.x>0){
					transform.localPosition += new Vector3(dir.x*30f,0,0);

					}
				else if(transform.localPosition.x > HighRange  && dir.x<0){
					transform.localPosition += new Vector3(dir.x*30f,0,0);

				}
				
			}
			
			else	if(Level_ID==2)
			{	HighRange=1f;
				lowRange=-1f;
				if(transform.localPosition.x <= HighRange && transform.localPosition.x > lowRange )
				{
					transform.localPosition += new Vector3(dir.x*30f,0,0);
				}	
				else	if(transform.localPosition.x <= lowRange && dir.x>0){
					transform.localPosition += new Vector3(dir.x*30f,0,0);
				}
				else if(transform.localPosition.x > HighRange  && dir.x<0){
					transform.localPosition += new Vector3(dir.x*30f,0,0);
				}
			}


			
			// die on extra tilt
			if(!playerControl.isTunnelStart)
			{
				
				// A fall needs a tilt above 0.45 toward an edge the object has already reached,
				// outside a tunnel; dieOnce blocks repeats until reStartFtn.
				if(steer> 0.45 && dieOnce)
				{
					if(transform.localPosition.x>=HighRange)
					{
						
						steer=0;
						playIdle=false;
						
						// Stops hoMove, hands both cameras to their follow scripts and throws the
						// rider toward the right-hand target.
						Parent.GetComponent<hoMove>().Pause();
						
						cam1.GetComponent<SmoothFollowWithCameraBumper>().enabled=true;
						cam2.GetComponent<SmoothFollowWithCameraBumper>().enabled=true;

						
						Parent.GetComponent<ThrowSimulation>().enabled=true;
						Parent.GetComponent<ThrowSimulation>().Target=targetRight;
						Parent.GetComponent<ThrowSimulation>().throwPlayer();

						if (playOnceaudio) {
							if (PlayerPrefs.GetString ("SoundOn") == "True") {
								audio.PlayOneShot(dethSound);
							}
							playOnceaudio = false;
						}
						
						// The failure view follows 1.5 seconds later through reviveFtn.
						Invoke("reviveFtn",1.5f);
						dieOnce=false;

						print ("inside move right");

						
					}
					
					
					
					
					
				}
				
				if(steer<-0.45 && dieOnce)
				{
					// Mirror of the right-side fall, using lowRange and targetLeft.
					if(transform.localPosition.x<=lowRange)
					{
						
						steer=0;
						playIdle=false;
						Parent.GetComponent<hoMove>().Pause();
						
						
						cam1.GetComponent<SmoothFollowWithCameraBumper>().enabled=true;
						
						cam2.GetComponent<SmoothFollowWithCameraBumper>().enabled=true;
						
						
						Parent.GetComponent<ThrowSimulation>().enabled=true;
						Parent.GetComponent<ThrowSimulation>().Target=targetLeft;
						Parent.GetComponent<ThrowSimulation>().throwPlayer();	
						
						
						
						if (playOnceaudio) {
							if (PlayerPrefs.GetString ("SoundOn") == "True") {
								audio.PlayOneShot(dethSound);
							}
							playOnceaudio = false;
						}
						Invoke("reviveFtn",1.5f);
				
						
						dieOnce=false;
						
						print ("inside move left");
						
					}
					
					
				}
			}


		}



	}

	/// <summary>
	/// Restores the gameplay view and cameras, then raises the game-over flag of this level's GUI
	/// (SimpleGUI for ID 1, GUIBeach for ID 2) and clears the other flags.
	/// </summary>
	public	void levelfail(){
		
		AdParent.SetActive(false);
		gameParent.SetActive(true);
		mainCamera.SetActive(true);
		camSplash.SetActive(true);
		cam1.GetComponent<SmoothFollowWithCameraBumper>().enabled=false;
		cam2.GetComponent<SmoothFollowWithCameraBumper>().enabled=false;
		itselfListener.enabled=true;
		if (Level_ID == 1) {
			SimpleGUI.isGameOver=true;
			GUIBeach.GameOver=false;
			
			SimpleGUI.isLevelclear=false;
			GUIBeach.isLevelclear=false;}
		else if (Level_ID == 2) {
			GUIBeach.GameOver=true;
			SimpleGUI.isGameOver=false;
			
			SimpleGUI.isLevelclear=false;
			GUIBeach.isLevelclear=false;
		}
		
	}

	public	void reviveFtn()
	{
	
		Parent.GetComponent<hoMove>().Pause();
	
	 levelfail ();
	

	}
	
	/// <summary>
	/// Hides the gameplay objects, cameras and this listener and shows the ad parent; reStartFtn
	/// reverses this.
	/// </summary>
	public	void showRewardedVideo()
	{	
		
		Parent.GetComponent<ThrowSimulation>().enabled=false;
		mainCamera.SetActive(false);
		camSplash.SetActive(false);
		itselfListener.enabled=false;
	gameParent.SetActive(false);
		AdParent.SetActive(true);
	

	}
	
	/// <summary>
	/// Puts the rider back at the centre with no lean, resets both cameras' local pose and resumes
	/// hoMove. It also re-arms dieOnce and the death sound so a later fall plays out again.
	/// </summary>
	public	void reStartFtn()
	{

		playIdle=true;
		playerScript.reviveFtn();

	Parent.GetComponent<ThrowSimulation>().enabled=false;	
		
		playOnceaudio=true;	
		transform.localPosition= Vector3.zero;
		transform.localEulerAngles = Vector3.zero;	
		Parent.GetComponent<hoMove>().Resume();	
		cam1.GetComponent<SmoothFollowWithCameraBumper>().enabled=false;	
		cam2.GetComponent<SmoothFollowWithCameraBumper>().enabled=false;	
		mainCamera.SetActive(true);
		camSplash.SetActive(true);
		itselfListener.enabled=true;
		cam1.localPosition= Vector3.zero;
		cam2.localPosition= Vector3.zero;
		cam1.localEulerAngles = Vector3.zero;
		cam2.localEulerAngles = Vector3.zero;		
		dieOnce=true;
		
		
	}	
}

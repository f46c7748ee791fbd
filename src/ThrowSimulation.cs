/*
 * Flies the Projectile transform along a ballistic arc from this object to Target when throwPlayer
 * is called, moving it once per frame in a coroutine. If hoMove.isClear is set, the target becomes
 * levelClearTarget, the game-over flags are cleared and playSound shows a splash with sound 2.25
 * seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class ThrowSimulation : MonoBehaviour {
	public Transform levelClearTarget;
	public Transform Target;
	public Transform Projectile;
	
	private Transform myTransform;
	
	AudioSource audio;
	public	AudioClip deathSound;
	public GameObject splashEffect;
	public float firingAngle = 45f;
	public float gravity = 9.8f;
	void Awake()
	{
		myTransform = transform;
	}
	public	void throwPlayer(){
		
		// Fetched here so playSound, which runs later, has its AudioSource.
		myTransform= transform;
		audio = GetComponent<AudioSource>();
		splashEffect.SetActive (false);
		StartCoroutine(SimulateProjectile());	
	}
	void Start()
	{

	}

	void playSound()
	{  splashEffect.SetActive (true);
		if (PlayerPrefs.GetString ("SoundOn") == "True") {
			audio.PlayOneShot(deathSound);
		}
	}
	IEnumerator SimulateProjectile()
	{
		
		if(hoMove.isClear)
		{ Target= levelClearTarget;
			
			SimpleGUI.isGameOver=false;
			GUIBeach.GameOver=false;
			Invoke("playSound",2.25f);

		}
		Projectile.position = myTransform.position + new Vector3(0,0,0);
		float target_Distance = Vector3.Distance(Projectile.position, Target.position);
		// Solves the range equation R = v²·sin(2θ)/g for v². Example: 10 units at 45° with g 9.8
		// gives v² = 98, Vx and Vy about 7, and a flight of about 1.43 s. A firingAngle of 0 or 90
		// makes the denominator zero.
		float projectile_VelocitySquared = target_Distance / (Mathf.Sin(2 * firingAngle * Mathf.Deg2Rad) / gravity);
		float Vx = Mathf.Sqrt(projectile_VelocitySquared) * Mathf.Cos(firingAngle * Mathf.Deg2Rad);
		float Vy = Mathf.Sqrt(projectile_VelocitySquared) * Mathf.Sin(firingAngle * Mathf.Deg2Rad);
		float flightDuration = target_Distance / Vx;
		
		Projectile.rotation = Quaternion.LookRotation(Target.position - Projectile.position);
		
		float elapse_time = 0;
		while (elapse_time < flightDuration)
		{
			// Translate uses the projectile's local axes, so z heads toward the target after
			// LookRotation and y carries the rising-then-falling speed Vy − g·t.
			Projectile.Translate(0, (Vy - (gravity * elapse_time)) * Time.deltaTime, (Vx * Time.deltaTime));

			elapse_time += Time.deltaTime;
			yield return null;
		}
	}
}

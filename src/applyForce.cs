/*
 * Pushes this rigidbody along world z by thrust each physics step after a Player-tagged collision,
 * until a delayed reset clears isHit about two seconds later.
 */
using UnityEngine;

public class applyForce : MonoBehaviour {

	public float thrust;

	public Rigidbody rb;

	bool isHit;

	// Use this for initialization
	void Start () {

		isHit = false;
		rb = GetComponent<Rigidbody>();
	}
	
	void FixedUpdate () {
		if(isHit)
		{
			rb.AddForce(0,0,thrust,ForceMode.Force);
			Invoke("boolFalse", 2f);
		}
	}

	void OnCollisionEnter (Collision col)
	{
		if(col.gameObject.tag == "Player")
		{
			isHit = true;
		}
	}

	void boolFalse()
	{
		isHit = false;
	}
}

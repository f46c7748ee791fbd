/*
 * Each physics step pushes this rigidbody along the main camera's forward axis, scaled by thrust.
 */
using UnityEngine;

public class addconstForce : MonoBehaviour {
	public float thrust;
	public Rigidbody rb;
	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody> ();
	}
	
	void FixedUpdate () {
		
			rb.AddForce(Camera.main.transform.forward*thrust);
	}
}

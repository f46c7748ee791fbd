using UnityEngine;

public class rotateItself : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// In the Shop every item turns slowly at 70 degrees per second; elsewhere the
		// MagnetBlueRed object turns at 200 and everything else at 350.
		if(Application.loadedLevelName.Equals("Shop"))
		{
			transform.Rotate (Vector3.up * 70 * Time.deltaTime, Space.Self);
		}
		else if(transform.gameObject.name == "MagnetBlueRed")
		{
			transform.Rotate (Vector3.up * 200 * Time.deltaTime, Space.Self);
		}
		else
		{
			transform.Rotate (Vector3.up * 350 * Time.deltaTime, Space.Self);
		}
	
	}
}

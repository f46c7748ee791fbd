/*
 * Cycles the spin Image through sprites every 0.05 seconds while the object is enabled; each
 * enable restarts the loop, whose first frame shows sprites[1].
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class spinAnimation : MonoBehaviour {

	public Image spin;
	public Sprite[] sprites ;
	private int index = 0;

	private void OnEnable()
	{
		index = 0;
		StartCoroutine ("startSpin");
	}

	IEnumerator startSpin()
	{
		while (true) {
			index++;
			if (index >= sprites.Length) {
				index = 0;
			}

			spin.sprite = sprites [index];	
			yield return new WaitForSeconds (0.05f);

		}
	}

	// Update is called once per frame
	void Update ()
	{
		
	}
}

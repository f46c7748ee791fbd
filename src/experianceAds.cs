/*
 * Waits two seconds after start, then calls call_Vast3D on the assigned myObj.
 */
using UnityEngine;
using System.Collections;

public class experianceAds : MonoBehaviour {

	public CallAdManager myObj;

	void Start () {

		StartCoroutine("waitTime");

	}

	IEnumerator waitTime() {

		yield return new WaitForSeconds(2);

		myObj.call_Vast3D();

	}

}

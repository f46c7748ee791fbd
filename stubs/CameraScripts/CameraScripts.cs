// Stand-in for two third-party camera scripts: SmoothFollowWithCameraBumper (the game only switches it
// on and off) and cameraShake (shakes its transform while shakeDuration, counting down, is above 0).
using UnityEngine;

public class SmoothFollowWithCameraBumper : MonoBehaviour { }

public class cameraShake : MonoBehaviour
{
	public float shakeDuration;
	public float shakeAmount = 0.7f;
	Vector3 originalPosition;

	void OnEnable()
	{
		originalPosition = transform.localPosition;
	}

	void Update()
	{
		if (shakeDuration > 0)
		{
			transform.localPosition = originalPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)) * shakeAmount;
			shakeDuration -= Time.deltaTime;
		}
		else
		{
			shakeDuration = 0;
			transform.localPosition = originalPosition;
		}
	}
}

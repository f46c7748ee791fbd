// Stand-in for hoMove, the third-party waypoint mover: the path is a straight run of pathLength along
// the object's forward. While enabled and not paused it moves at speed; at the end it sets isClear and
// sends endMessage to its own object.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public static bool isClear;
	public float speed = 10;
	public float pathLength = 100;
	public string endMessage = "";
	float travelled;
	bool paused;

	void Awake()
	{
		isClear = false;
	}

	void Update()
	{
		if (paused || travelled >= pathLength) return;
		float step = Mathf.Min(speed * Time.deltaTime, pathLength - travelled);
		transform.position += transform.forward * step;
		travelled += step;
		if (travelled < pathLength) return;
		isClear = true;
		if (endMessage != "") SendMessage(endMessage);
	}

	public void Pause() => paused = true;
	public void Resume() => paused = false;
	public void ChangeSpeed(float value) => speed = value;
}

using UnityEngine;

/// <summary>
/// The revive panel of the level scenes; the rewarded ad cancels the panel's pending calls through the
/// static instance.
/// </summary>
public class revivePanelScript : MonoBehaviour {

	public static revivePanelScript revivePanelInstance;

	void Awake () {
		revivePanelInstance = this;
	}

	public void canclInvokeFtn()
	{
		CancelInvoke ();
	}
}

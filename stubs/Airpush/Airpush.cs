// Stand-in for the Airpush VR ad SDK (AirpushSDK): the listener of the cached ad's events, the call that
// shows the cached ad, and the Vast 2D, Vast 3D and overlay ad managers. An ad plays for adSeconds,
// then closes; each prints one line.
using UnityEngine;

namespace AirpushSDK
{
	/// <summary>Raises the events of the ad that CallAdManager shows.</summary>
	public class AdListenerManager : MonoBehaviour
	{
		public event System.Action OnAdStarted, OnAdDestroyed, OnErrorOccurred;

		internal void Started() => OnAdStarted?.Invoke();
		internal void Destroyed() => OnAdDestroyed?.Invoke();
		internal void ErrorOccurred() => OnErrorOccurred?.Invoke();
	}

	/// <summary>An ad shown on demand that closes after adSeconds.</summary>
	public abstract class VrAdManager : MonoBehaviour
	{
		public float adSeconds = 3;

		public void Show()
		{
			Debug.Log("[Airpush] " + GetType().Name + " ad shown");
			Invoke("Close", adSeconds);
		}

		void Close()
		{
			Debug.Log("[Airpush] " + GetType().Name + " ad closed");
			Closed();
		}

		protected abstract void Closed();
	}

	public class Vast2DManager : VrAdManager
	{
		public event System.Action OnVast2DDestoryed;
		protected override void Closed() => OnVast2DDestoryed?.Invoke();
	}

	public class Vast3DManager : VrAdManager
	{
		public event System.Action OnVast3DDestoryed;
		protected override void Closed() => OnVast3DDestoryed?.Invoke();
	}

	public class OverlayAdManager : VrAdManager
	{
		public event System.Action OnOverlayDestroyed;
		protected override void Closed() => OnOverlayDestroyed?.Invoke();
	}
}

/// <summary>Shows the cached ad through the AdListenerManager beside it, or the scene's Vast 3D ad.</summary>
public class CallAdManager : MonoBehaviour
{
	/// <summary>Stand-in only: whether an ad is cached; only a test's own call clears it.</summary>
	public static bool adCached = true;
	public float adSeconds = 3;

	public void call_ShowCachedAd()
	{
		AirpushSDK.AdListenerManager listener = GetComponent<AirpushSDK.AdListenerManager>();
		if (!adCached)
		{
			Debug.Log("[Airpush] no ad cached");
			listener.ErrorOccurred();
			return;
		}
		Debug.Log("[Airpush] cached ad started");
		listener.Started();
		Invoke("CloseCachedAd", adSeconds);
	}

	void CloseCachedAd()
	{
		Debug.Log("[Airpush] cached ad closed");
		GetComponent<AirpushSDK.AdListenerManager>().Destroyed();
	}

	public void call_Vast3D() => FindObjectOfType<AirpushSDK.Vast3DManager>().Show();
}

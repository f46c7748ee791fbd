// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized and while no ad shows;
// Show plays the video to its end and reports the result. Prints one line for each ad.
namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized, showing;
		/// <summary>Stand-in only: when set, by a test's own call, no video is there to show.</summary>
		public static bool noFill;

		public static void Initialize(string gameId) => initialized = true;

		public static bool IsReady() => initialized && !showing && !noFill;

		public static void Show(string placementId, ShowOptions options)
		{
			if (!IsReady())
			{
				options?.resultCallback?.Invoke(ShowResult.Failed);
				return;
			}
			showing = true;
			System.Console.WriteLine("[Unity Ads] " + placementId + " watched to the end");
			showing = false;
			options?.resultCallback?.Invoke(ShowResult.Finished);
		}
	}
}

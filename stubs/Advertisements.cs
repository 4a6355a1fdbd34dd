// Stand-in of the video ads service (UnityEngine.Advertisements): every ad is ready once initialized and is watched to the end.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static void Initialize (string gameId, bool testMode) => isInitialized = true;
		public static void Show (string zoneId, ShowOptions options)
		{
			Debug.Log ("Advertisement.Show " + zoneId);
			options?.resultCallback?.Invoke (ShowResult.Finished);
		}
	}

	public class ShowOptions
	{
		public System.Action<ShowResult> resultCallback;
	}

	public enum ShowResult { Finished }
}

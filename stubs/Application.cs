// Stand-in of Unity's Application (scene loading by name or build index), Time, Resources, Screen and Debug.
namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel { get; internal set; } = -1;
		public static string loadedLevelName { get; internal set; } = "";
		public static int targetFrameRate { get; set; } = -1;
		public static void LoadLevel (string name) => StandIn.RequestLoad (name, -1);
		public static void LoadLevel (int index) => StandIn.RequestLoad (null, index);
		public static AsyncOperation LoadLevelAsync (string levelName) => StandIn.RequestLoad (levelName, -1);
		public static void Quit () => Debug.Log ("Application.Quit");
		/// <summary>
		/// Only logs here; Unity opens the address in the system's browser or handler.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log ("Application.OpenURL " + url);
	}

	public static class Time
	{
		internal static double now, unscaled;
		internal static float dt = StandIn.FrameTime, scale = 1f;
		internal static int frames;
		public static float time => (float)now;
		public static float unscaledTime => (float)unscaled;
		public static float deltaTime => dt;
		public static float timeScale { get { return scale; } set { scale = value; } }
		internal static void Reset ()
		{
			now = unscaled = 0;
			dt = StandIn.FrameTime;
			scale = 1f;
			frames = 0;
		}
	}

	public static class Resources
	{
		public static Object Load (string path) => StandIn.prefabs.TryGetValue (path, out GameObject g) ? g : null;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable sizes here; Unity's are read-only and give the real screen.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Debug
	{
		public static void Log (object message, Object context = null) => StandIn.Log (Text (message));
		public static void LogError (object message, Object context = null) => StandIn.Log ("Error: " + Text (message));
		static string Text (object message) => message is null ? "Null" : message.ToString ();
	}
}

// Stand-in of Unity's Input (touches, mouse, keys, accelerometer, all set by the host through StandIn), Touch, TouchPhase and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static Vector3 mouse, accel;
		internal static bool inFrame;
		internal static int tapFrame = -10;
		internal static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int> ();

		public static Touch[] touches => (Touch[])touchList.Clone ();
		public static Touch GetTouch (int index) => touchList [index];
		public static Vector3 mousePosition => mouse;
		public static Vector3 acceleration => accel;
		/// <summary>
		/// Only button 0 is ever pressed here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown (int button) => inFrame && button == 0 && tapFrame == Time.frames;
		public static bool GetKeyDown (KeyCode key) => inFrame && keyFrames.TryGetValue (key, out int f) && f == Time.frames;

		internal static void Reset ()
		{
			touchList = new Touch[0];
			mouse = accel = Vector3.zero;
			tapFrame = -10;
			keyFrames.Clear ();
		}
	}
}

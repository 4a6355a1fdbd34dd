// Stand-in of Unity's Input (touches, mouse, keys, accelerometer, all set by the host through StandIn), Touch, TouchPhase and KeyCode.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		internal static Touch[] touchList = new Touch[0];
		internal static Vector3 mouse, accel;
		internal static bool inFrame;
		internal static int tapFrame = -10;
		internal static readonly Dictionary<KeyCode, int> keyFrames = new Dictionary<KeyCode, int> ();

		public static Touch[] touches => (Touch[])touchList.Clone ();
		public static int touchCount => touchList.Length;
		public static Touch GetTouch (int index) => touchList [index];
		public static Vector3 mousePosition => mouse;
		public static Vector3 acceleration => accel;
		public static bool GetMouseButtonDown (int button) => inFrame && button == 0 && tapFrame == Time.frames;
		public static bool GetMouseButton (int button) => GetMouseButtonDown (button);
		public static bool GetMouseButtonUp (int button) => inFrame && button == 0 && tapFrame + 1 == Time.frames;
		public static bool GetKeyDown (KeyCode key) => inFrame && keyFrames.TryGetValue (key, out int f) && f == Time.frames;
		public static bool GetKey (KeyCode key) => GetKeyDown (key);
		public static float GetAxis (string axisName) => 0f;

		internal static void Reset ()
		{
			touchList = new Touch[0];
			mouse = accel = Vector3.zero;
			tapFrame = -10;
			keyFrames.Clear ();
		}
	}
}

// Stand-in for Unity's Input: one mouse (or finger) and key-up events, fed by PlayerLoop.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		static float gx, gy;    // GUI coordinates, origin top-left
		static readonly bool[] down = new bool[3], up = new bool[3];
		static float dx, dy;
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get { return new Vector3(gx, Screen.height - gy, 0); } }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		// This frame's mouse move in pixels, y up, times the mouse axes' default sensitivity 0.1.
		public static float GetAxis(string axisName)
		{
			if (axisName == "Mouse X") return dx * 0.1f;
			if (axisName == "Mouse Y") return dy * 0.1f;
			return 0;
		}

		internal static void Press(float x, float y) { gx = x; gy = y; down[0] = true; }
		internal static void Release(float x, float y) { gx = x; gy = y; up[0] = true; }
		internal static void Move(float x, float y)
		{
			dx += x - gx;
			dy += gy - y;
			gx = x; gy = y;
		}
		internal static void Key(KeyCode key) { keysUp.Add(key); }

		// Clears what happened "this frame".
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = false; up[i] = false; }
			dx = dy = 0;
			keysUp.Clear();
		}
		internal static void Reset()
		{
			EndFrame();
			gx = gy = 0;
		}
	}
}

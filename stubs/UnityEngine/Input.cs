// Stand-in for the Unity engine (not Unity's code): per-frame input, time and screen, fed by the program that runs the frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None, Backspace, Return, Escape, Space,
		A, D, E, M, Q, R, T, W,
		UpArrow, LeftArrow, RightArrow, F1, F2
	}

	public enum TouchPhase
	{
		Began, Moved, Stationary, Ended, Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static HashSet<KeyCode> heldBefore = new HashSet<KeyCode> ();
		static bool mouseHeld, mouseHeldBefore;
		static Touch[] currentTouches = new Touch[0];

		public static Vector3 mousePosition;

		// Called by the host before each frame's updates with what is held down during that frame.
		public static void setFrame (IEnumerable<KeyCode> keysHeld, bool mouseButtonHeld, Vector3 pointer, Touch[] frameTouches)
		{
			heldBefore = held;
			held = new HashSet<KeyCode> (keysHeld);
			mouseHeldBefore = mouseHeld;
			mouseHeld = mouseButtonHeld;
			mousePosition = pointer;
			currentTouches = frameTouches ?? new Touch[0];
		}

		public static bool GetKey (KeyCode key)
		{
			return held.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return held.Contains (key) && !heldBefore.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key)
		{
			return !held.Contains (key) && heldBefore.Contains (key);
		}

		// Only the primary button (0) is fed.
		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mouseHeld && !mouseHeldBefore;
		}

		public static bool GetMouseButtonUp (int button)
		{
			return button == 0 && !mouseHeld && mouseHeldBefore;
		}

		public static int touchCount { get { return currentTouches.Length; } }

		public static Touch[] touches { get { return currentTouches; } }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static int frameCount;

		// Called by the host once per frame, before the updates.
		public static void advance (float seconds)
		{
			deltaTime = seconds;
			time += seconds;
			frameCount++;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;

		public static void SetResolution (int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}
}

// Stand-in for UnityEngine's Input (the engine is not available here): one finger (id 0) and the
// mouse that mirrors it, plus keys, as the host queues them for the coming frames.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27, Home = 278, Menu = 319 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly Queue<Touch> queuedTouches = new Queue<Touch>();
		static readonly Queue<KeyCode> queuedKeys = new Queue<KeyCode>();
		static Touch[] current = new Touch[0];
		static Vector3 mouse;
		static bool held, pressed, released;
		static KeyCode key;

		internal static void Reset()
		{
			queuedTouches.Clear();
			queuedKeys.Clear();
			current = new Touch[0];
			mouse = Vector3.zero;
			held = pressed = released = false;
			key = KeyCode.None;
		}

		internal static void Queue(TouchPhase phase, float x, float y)
		{
			queuedTouches.Enqueue(new Touch { fingerId = 0, phase = phase, position = new Vector2(x, y) });
		}

		internal static void Queue(KeyCode k)
		{
			queuedKeys.Enqueue(k);
		}

		/// <summary>
		/// Applies the next queued touch and key for this frame. A finger held down with nothing
		/// new shows as a Stationary touch; after Ended there is no touch.
		/// </summary>
		internal static void NextFrame()
		{
			pressed = released = false;
			key = queuedKeys.Count > 0 ? queuedKeys.Dequeue() : KeyCode.None;
			if (queuedTouches.Count > 0)
			{
				Touch t = queuedTouches.Dequeue();
				current = new[] { t };
				mouse = t.position;
				pressed = t.phase == TouchPhase.Began;
				released = t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled;
				held = !released;
			}
			else if (held)
				current = new[] { new Touch { fingerId = 0, phase = TouchPhase.Stationary, position = mouse } };
			else
				current = new Touch[0];
		}

		public static Touch[] touches { get { return (Touch[])current.Clone(); } }

		public static int touchCount { get { return current.Length; } }

		public static Vector3 mousePosition { get { return mouse; } }

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && pressed;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && released;
		}

		public static bool GetKeyDown(KeyCode k)
		{
			return k != KeyCode.None && k == key;
		}
	}
}

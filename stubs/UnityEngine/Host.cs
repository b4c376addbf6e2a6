// Not part of Unity's API: the stand-in engine's controls for the host program and the tests. Start
// afresh, register scene builders, make prefab templates, run frames, feed touches and keys, and
// read the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 1f / 30f;

		/// <summary>Debug.Log and LogError (and exceptions in scripts) go here.</summary>
		public static Action<string> Log = Console.WriteLine;

		/// <summary>
		/// A fresh engine: every object gone (no events), clock 0, input cleared, PlayerPrefs read from
		/// prefsPath (missing = empty; null = kept in memory only). Registered scenes are kept.
		/// </summary>
		public static void Reset(string prefsPath)
		{
			Engine.Reset();
			Input.Reset();
			Resources.Reset();
			Application.loadedLevelName = "";
			PlayerPrefs.Open(prefsPath);
		}

		/// <summary>
		/// Closes the game as the engine does when the app ends: every object destroyed with its
		/// events (OnDisable, OnDestroy), so what the game saves then is kept; PlayerPrefs saved.
		/// </summary>
		public static void Quit()
		{
			Engine.Quit();
		}

		public static void RegisterScene(string name, Action build)
		{
			Engine.scenes[name] = build;
		}

		/// <summary>
		/// A template GameObject: it and everything put under it take no part in the scene until
		/// Object.Instantiate makes a live copy. LoadLevel does not destroy it.
		/// </summary>
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			go.templateRoot = true;
			return go;
		}

		public static void Frame()
		{
			Engine.Frame();
		}

		/// <summary>Frames until that much simulated time has passed.</summary>
		public static void Step(float seconds)
		{
			int frames = (int)Math.Ceiling(seconds / FrameTime - 1e-3);
			for (int i = 0; i < frames; i++)
				Engine.Frame();
		}

		/// <summary>Queues a touch (finger 0) beginning at (x, y) for the next frame; the mouse mirrors it.</summary>
		public static void TouchBegin(float x, float y)
		{
			Input.Queue(TouchPhase.Began, x, y);
		}

		public static void TouchMove(float x, float y)
		{
			Input.Queue(TouchPhase.Moved, x, y);
		}

		public static void TouchEnd(float x, float y)
		{
			Input.Queue(TouchPhase.Ended, x, y);
		}

		public static void Tap(float x, float y)
		{
			TouchBegin(x, y);
			Frame();
			TouchEnd(x, y);
			Frame();
		}

		/// <summary>A touch from (x1, y1) to (x2, y2): begin, ten moves over ten frames, end.</summary>
		public static void Drag(float x1, float y1, float x2, float y2)
		{
			TouchBegin(x1, y1);
			Frame();
			for (int i = 1; i <= 10; i++)
			{
				TouchMove(x1 + (x2 - x1) * i / 10f, y1 + (y2 - y1) * i / 10f);
				Frame();
			}
			TouchEnd(x2, y2);
			Frame();
		}

		/// <summary>Input.GetKeyDown(key) is true in the next frame, which is run.</summary>
		public static void Key(KeyCode key)
		{
			Input.Queue(key);
			Frame();
		}

		/// <summary>The first made active object of the scene with that name, or null.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>Every active object of the scene, in the order they were made.</summary>
		public static List<GameObject> All()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy)
					all.Add(go);
			return all;
		}

		/// <summary>One line an active object on the screen: "name [text] {sprite} (x, y, z)", the world position.</summary>
		public static string Describe()
		{
			StringBuilder sb = new StringBuilder();
			foreach (GameObject go in All())
			{
				Vector3 p = go.transform.position;
				// Only what lies on the screen: a dialog waiting away from the centre is not seen.
				if (p.x < 0f || p.x > Screen.width || p.y < 0f || p.y > Screen.height)
					continue;
				string text = null, sprite = null;
				foreach (Component c in go.components)
				{
					text = text ?? c.HostText();
					sprite = sprite ?? c.HostSprite();
				}
				sb.Append(go.name);
				if (text != null)
					sb.Append(" [").Append(text.Replace("\n", "\\n")).Append(']');
				if (sprite != null)
					sb.Append(" {").Append(sprite).Append('}');
				sb.Append(string.Format(CultureInfo.InvariantCulture, " ({0:0.#}, {1:0.#}, {2:0.#})", p.x, p.y, p.z));
				sb.Append('\n');
			}
			return sb.ToString();
		}
	}
}

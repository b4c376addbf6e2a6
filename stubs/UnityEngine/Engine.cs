// Stand-in for UnityEngine's player loop (the engine is not available here): the live objects, the
// lifecycle messages (Awake, OnEnable, Start, Update, OnDisable, OnDestroy) found by name on the most
// derived type first, Invoke and coroutine timers, deferred Destroy and LoadLevel, and one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> doomed = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static bool building, inFrame, loading;
		internal static string pendingLevel;
		internal static int frame;
		internal static double time;
		const double Epsilon = 1e-5;

		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string name;
			internal MethodInfo method;
			internal double due, rate;
		}

		internal static void Reset()
		{
			foreach (GameObject go in objects)
				go.destroyed = true;
			foreach (Component c in components)
				c.destroyed = true;
			objects.Clear();
			components.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			pendingLevel = null;
			building = inFrame = loading = false;
			frame = 0;
			time = 0;
		}

		// ---- lifecycle ----

		/// <summary>
		/// Brings c's lifecycle in line with its object's state: Awake when it first is active in
		/// the scene, then OnEnable / OnDisable as it becomes live or not. Nothing while building.
		/// </summary>
		internal static void Sync(Component c)
		{
			if (building || c.destroyed)
				return;
			bool active = c.gameObject.activeInHierarchy;
			if (!active)
				StopCoroutines(c);
			if (!c.awoken)
			{
				if (!active)
					return;
				c.awoken = true;
				Send(c, "Awake");
				active = c.gameObject.activeInHierarchy;
			}
			bool live = active && c.IsEnabled && !c.destroyed;
			if (live && !c.live)
			{
				c.live = true;
				c.Enabled();
				Send(c, "OnEnable");
			}
			else if (!live && c.live)
			{
				c.live = false;
				Send(c, "OnDisable");
			}
		}

		internal static void SyncTree(GameObject go)
		{
			if (building || go.destroyed)
				return;
			foreach (Component c in go.components.ToArray())
				Sync(c);
			foreach (Transform child in go.transform.children.ToArray())
				SyncTree(child.gameObject);
		}

		// ---- messages ----

		/// <summary>
		/// The method called name on type or, failing that, on its base classes (private ones too),
		/// stopping at the engine's own base classes. With an argument, a one-parameter overload is
		/// preferred; a parameterless one still takes the call.
		/// </summary>
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			var key = (type, name, withArg);
			MethodInfo found;
			if (methods.TryGetValue(key, out found))
				return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					int count = m.GetParameters().Length;
					if (m.Name != name || count > 1 || m.IsGenericMethodDefinition)
						continue;
					if (found == null || (count == 1) == withArg)
						found = m;
				}
			}
			methods[key] = found;
			return found;
		}

		internal static bool Send(Component c, string message)
		{
			if (!(c is MonoBehaviour))
				return false;
			MethodInfo m = FindMethod(c.GetType(), message, false);
			if (m == null)
				return false;
			Call(c, m, null);
			return true;
		}

		internal static void Call(Component target, MethodInfo m, object arg)
		{
			ParameterInfo[] ps = m.GetParameters();
			object[] args = null;
			if (ps.Length == 1)
			{
				Type pt = ps[0].ParameterType;
				if (arg == null)
					arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(arg))
				{
					Debug.LogError("Failed to call function " + m.Name + " of class " + target.GetType().Name + ": it takes " + pt.Name + ", not " + arg.GetType().Name);
					return;
				}
				args = new object[] { arg };
			}
			object result = null;
			try
			{
				result = m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException ?? e);
			}
			// Any message method returning an IEnumerator is started as a coroutine, Update
			// included; Unity instead refuses to run Update as a coroutine and logs a script
			// error.
			if (result is IEnumerator && target is MonoBehaviour)
				((MonoBehaviour)target).StartCoroutine((IEnumerator)result);
		}

		internal static void Report(Exception e)
		{
			Host.Log(e.ToString());
		}

		// ---- Destroy and LoadLevel ----

		internal static void Destroy(Object obj, float t)
		{
			doomed.Add(new KeyValuePair<Object, double>(obj, time + Math.Max(0f, t)));
		}

		internal static void FlushDestroys()
		{
			for (int round = 0; round < 100; round++)
			{
				List<Object> due = new List<Object>();
				for (int i = doomed.Count - 1; i >= 0; i--)
				{
					if (doomed[i].Value <= time + Epsilon)
					{
						due.Insert(0, doomed[i].Key);
						doomed.RemoveAt(i);
					}
				}
				if (due.Count == 0)
					return;
				foreach (Object o in due)
					DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			GameObject go = obj as GameObject;
			if (!(go is null))
			{
				List<GameObject> tree = new List<GameObject>();
				Collect(go, tree);
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray())
						if (c.live && !c.destroyed)
						{
							c.live = false;
							Send(c, "OnDisable");
						}
				}
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components.ToArray())
						if (c.awoken && !c.destroyed)
							Send(c, "OnDestroy");
				}
				Transform parent = go.transform.parentField;
				if (parent != null)
					parent.children.Remove(go.transform);
				go.transform.parentField = null;
				foreach (GameObject g in tree)
				{
					foreach (Component c in g.components)
						c.destroyed = true;
					g.destroyed = true;
				}
				components.RemoveAll(c => c.destroyed);
				objects.RemoveAll(g => g.destroyed);
				return;
			}
			Component component = obj as Component;
			if (component is null)
			{
				obj.destroyed = true;
				return;
			}
			if (component is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
				return;
			}
			if (component.live)
			{
				component.live = false;
				Send(component, "OnDisable");
			}
			if (component.awoken)
				Send(component, "OnDestroy");
			component.gameObject.components.Remove(component);
			components.Remove(component);
			component.destroyed = true;
		}

		static void Collect(GameObject go, List<GameObject> tree)
		{
			tree.Add(go);
			foreach (Transform child in go.transform.children)
				Collect(child.gameObject, tree);
		}

		internal static void LoadLevel(string name)
		{
			pendingLevel = name;
			if (!inFrame && !loading)
				FlushLevel();
		}

		static void FlushLevel()
		{
			while (pendingLevel != null)
			{
				string name = pendingLevel;
				pendingLevel = null;
				Load(name);
			}
		}

		/// <summary>
		/// Destroys the scene's objects (not those kept by DontDestroyOnLoad, nor prefab templates),
		/// runs the builder registered under name, then wakes what it made.
		/// </summary>
		static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			loading = true;
			try
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.destroyed && go.transform.parentField == null && !go.keepOnLoad && !go.templateRoot)
						DestroyNow(go);
				}
				Application.loadedLevelName = name;
				building = true;
				try
				{
					build();
				}
				finally
				{
					building = false;
				}
				foreach (Component c in components.ToArray())
					Sync(c);
				FlushDestroys();
			}
			finally
			{
				loading = false;
			}
		}

		/// <summary>
		/// The app closing: every live object, those kept by DontDestroyOnLoad too, destroyed with
		/// its OnDisable and OnDestroy, then PlayerPrefs saved.
		/// </summary>
		internal static void Quit()
		{
			// No OnApplicationQuit is sent before the teardown, unlike Unity, which sends it to
			// the objects before they are disabled and destroyed; only OnDisable and OnDestroy
			// reach them here.
			loading = true;
			try
			{
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.destroyed && go.transform.parentField == null && !go.templateRoot)
						DestroyNow(go);
				}
			}
			finally
			{
				loading = false;
			}
			pendingLevel = null;
			PlayerPrefs.Save();
		}

		// ---- Invoke and coroutines ----

		internal static void CancelInvokes(MonoBehaviour owner, string name)
		{
			invokes.RemoveAll(i => ReferenceEquals(i.owner, owner) && i.name == name);
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in invokes.ToArray())
			{
				if (!invokes.Contains(inv))
					continue;
				if (inv.owner.destroyed)
				{
					invokes.Remove(inv);
					continue;
				}
				if (inv.due > time + Epsilon)
					continue;
				if (inv.rate > 0)
				{
					while (inv.due <= time + Epsilon)
						inv.due += inv.rate;
				}
				else
					invokes.Remove(inv);
				Call(inv.owner, inv.method, null);
			}
		}

		internal static void StopCoroutines(Component owner)
		{
			foreach (Coroutine r in routines)
				if (ReferenceEquals(r.owner, owner))
					r.done = true;
			routines.RemoveAll(r => r.done);
		}

		/// <summary>Runs r until its next yield; returns false when it has ended.</summary>
		internal static bool Step(Coroutine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Report(e);
					r.done = true;
					return false;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator)
				{
					r.stack.Push((IEnumerator)y);
					continue;
				}
				r.afterFrame = frame;
				r.until = y is WaitForSeconds ? time + ((WaitForSeconds)y).seconds : -1;
				r.www = y as WWW;
				r.wait = y as Coroutine;
				return true;
			}
			r.done = true;
			return false;
		}

		static void RunRoutines()
		{
			foreach (Coroutine r in routines.ToArray())
			{
				if (r.done || r.owner.destroyed)
				{
					r.done = true;
					continue;
				}
				bool ready = frame > r.afterFrame && time + Epsilon >= r.until
					&& (r.www == null || r.www.isDone) && (r.wait == null || r.wait.done);
				if (ready)
					Step(r);
			}
			routines.RemoveAll(r => r.done);
		}

		// ---- the frame ----

		/// <summary>
		/// One frame: input, Start for new components, Update, due Invokes and coroutines, then at
		/// the end pending Destroys and a pending LoadLevel.
		/// </summary>
		internal static void Frame()
		{
			inFrame = true;
			try
			{
				frame++;
				// The clock is the frame count times Host.FrameTime, so every frame adds the same
				// step no matter how long it really took, unlike Unity, where time follows the
				// real clock. For example, with a FrameTime of 0.02, frame 3 gives a time of 0.06.
				time = frame * (double)Host.FrameTime;
				Input.NextFrame();
				Component[] all = components.ToArray();
				foreach (Component c in all)
				{
					if (c.live && !c.started && !c.destroyed && c is MonoBehaviour)
					{
						c.started = true;
						Send(c, "Start");
					}
				}
				foreach (Component c in all)
				{
					if (c.live && c.started && !c.destroyed)
						Send(c, "Update");
				}
				RunInvokes();
				RunRoutines();
				FlushDestroys();
			}
			finally
			{
				inFrame = false;
			}
			FlushLevel();
		}
	}
}

// Stand-in for UnityEngine's MonoBehaviour (the engine is not available here): the base of the
// game's scripts. The engine calls their Awake, OnEnable, Start, Update, OnDisable and OnDestroy by
// name; Invoke and StartCoroutine run on the simulated clock.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		/// <summary>Calls methodName (a parameterless method, private too) after time seconds.</summary>
		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			MethodInfo m = Engine.FindMethod(GetType(), methodName, false);
			if (m == null || m.GetParameters().Length != 0)
			{
				Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
				return;
			}
			Engine.invokes.Add(new Engine.Invocation { owner = this, name = methodName, method = m,
				due = Engine.time + System.Math.Max(0f, time), rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			Engine.CancelInvokes(this, methodName);
		}

		/// <summary>
		/// Runs routine to its first yield now, then resumes it after the frame's Updates: a null
		/// (or any other value) next frame, WaitForSeconds once that time has passed, a WWW once done.
		/// It stops when its object is deactivated or destroyed.
		/// </summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine r = new Coroutine(this, routine);
			if (Engine.Step(r))
				Engine.routines.Add(r);
			return r;
		}
	}
}

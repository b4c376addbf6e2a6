// Stand-in for UnityEngine's Coroutine and yield instructions (the engine is not available here):
// a running routine with what it waits for; WaitForSeconds waits on the simulated clock.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Component owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal bool done;
		internal int afterFrame;
		internal double until;
		internal WWW www;
		internal Coroutine wait;

		internal Coroutine(Component owner, IEnumerator routine)
		{
			this.owner = owner;
			stack.Push(routine);
		}
	}
}

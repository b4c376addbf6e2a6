// Stand-in for UnityEngine's Time (the engine is not available here): the simulated clock, moved
// by Host.FrameTime each frame.
namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get { return Host.FrameTime; } }

		/// <summary>Seconds since Host.Reset at the start of this frame.</summary>
		public static float time { get { return (float)Engine.time; } }
	}
}

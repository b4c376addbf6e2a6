// Stand-in for UnityEngine's Debug (the engine is not available here): messages go to Host.Log.
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Log(message == null ? "Null" : message.ToString());
		}

		public static void LogError(object message)
		{
			Host.Log("Error: " + message);
		}
	}
}

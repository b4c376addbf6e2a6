// Stand-in for UnityEngine's Screen (the engine is not available here): the game's design size.
namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 2048; } }
		public static int height { get { return 1200; } }
	}
}

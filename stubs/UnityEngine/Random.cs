// Stand-in for UnityEngine's Random (the engine is not available here): Range over ints leaves out
// its top, value includes it.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		/// <summary>0 to 1, both included.</summary>
		public static float value
		{
			get { return random.Next(0x1000001) / (float)0x1000000; }
		}
	}
}

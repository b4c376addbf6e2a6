// Stand-in for UnityEngine's Random (the engine is not available here): Range over ints leaves out
// its top, Range over floats and value include it.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return max > min ? random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		/// <summary>0 to 1, both included.</summary>
		public static float value
		{
			get { return random.Next(0x1000001) / (float)0x1000000; }
		}
	}
}

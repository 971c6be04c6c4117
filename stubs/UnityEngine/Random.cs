// Stand-in for the Unity engine (UnityEngine.Random): Range for ints (max excluded) and floats.
namespace UnityEngine
{
	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}
}

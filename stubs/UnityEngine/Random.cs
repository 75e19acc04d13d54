// Stand-in for the Unity engine (UnityEngine): Random, own code written from the game's calls.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random rng = new System.Random();

		public static void InitState(int seed)
		{
			rng = new System.Random(seed);
		}

		public static int seed
		{
			set { InitState(value); }
		}

		// inclusive of max
		public static float Range(float min, float max)
		{
			return min + (max - min) * value;
		}

		// exclusive of max (when min < max)
		public static int Range(int min, int max)
		{
			if (min == max) return min;
			if (min < max) return rng.Next(min, max);
			return rng.Next(max + 1, min + 1);
		}

		// 0..1, both ends included
		public static float value
		{
			get { return (float)(rng.Next(0, 16777217) / 16777216.0); }
		}

	}
}

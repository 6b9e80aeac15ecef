// Stand-in for Unity's Random (UnityEngine); plain math as Unity 4 does it.
using System;

namespace UnityEngine
{
	public static class Random
	{
		static int s_Seed = Environment.TickCount;
		static System.Random s_Rng = new System.Random(s_Seed);

		public static int seed
		{
			get { return s_Seed; }
			set { s_Seed = value; s_Rng = new System.Random(value); }
		}

		// 2^24 + 1 evenly spaced values covering [0, 1] inclusive
		public static float value { get { return (float)(s_Rng.Next(0, 0x1000001) / (double)0x1000000); } }

		public static float Range(float min, float max) { return min + (max - min) * value; }

		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			return s_Rng.Next(min, max);
		}
	}
}

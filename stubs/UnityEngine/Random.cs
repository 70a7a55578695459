// Stand-in for Unity's UnityEngine.Random on System.Random, with Unity's bounds (the real engine is not available here).
namespace UnityEngine
{
    public static class Random
    {
        private static System.Random _random = new System.Random(0);

        public static int seed
        {
            set { _random = new System.Random(value); }
        }

        public static float value
        {
            get { return _random.Next(16777217) / 16777216f; }
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (maxInclusive - minInclusive) * value;
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return _random.Next(minInclusive, maxExclusive);
        }

        internal static void Reset()
        {
            seed = 0;
        }
    }
}

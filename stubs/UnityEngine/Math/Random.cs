// Stand-in for the Unity engine: UnityEngine.Random, a seedable random number source.
namespace UnityEngine
{
    public static class Random
    {
        private static int s_Seed = System.Environment.TickCount;
        private static System.Random s_Random = new System.Random(s_Seed);

        public static int seed
        {
            get { return s_Seed; }
            set
            {
                s_Seed = value;
                s_Random = new System.Random(value);
            }
        }

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (float)s_Random.NextDouble() * (max - min);
        }

        // min included, max excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            return s_Random.Next(min, max);
        }
    }
}

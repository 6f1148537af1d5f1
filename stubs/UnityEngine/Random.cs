// Stands in for the Unity engine: Random, a seeded pseudo-random source (fixed start seed, so runs repeat).
namespace UnityEngine
{
    public static class Random
    {
        private static int mSeed;
        private static System.Random mRandom = new System.Random(0);

        public static int seed
        {
            get { return mSeed; }
            set
            {
                mSeed = value;
                mRandom = new System.Random(value);
            }
        }

        // 0..1, both ends included.
        public static float value
        {
            get { return (float)(mRandom.Next(0, 16777217) / 16777216.0); }
        }

        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        // min included, max excluded; min is returned when the range is empty.
        public static int Range(int min, int max)
        {
            if (min == max)
            {
                return min;
            }
            if (min < max)
            {
                return (int)(min + (long)(mRandom.NextDouble() * ((long)max - min)));
            }
            return (int)(min - (long)(mRandom.NextDouble() * ((long)min - max)));
        }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 p = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (p.sqrMagnitude <= 1f)
                    {
                        return p;
                    }
                }
            }
        }
    }
}

// Stands in for UnityEngine.Random: a seedable generator (Engine.Reset sets the seed, so runs repeat).
namespace UnityEngine
{
    public static class Random
    {
        static int s_Seed = 1;
        static System.Random s_Rng = new System.Random(1);

        public static int seed
        {
            get { return s_Seed; }
            set { s_Seed = value; s_Rng = new System.Random(value); }
        }

        /// <summary>
        /// NextDouble never gives 1, whereas Unity's value can return 1; Range(float) inherits
        /// this.
        /// </summary>
        public static float value { get { return (float)s_Rng.NextDouble(); } }

        public static int Range(int min, int max) { return min >= max ? min : s_Rng.Next(min, max); }
        public static float Range(float min, float max) { return min + (max - min) * value; }

        // Unity 4's obsolete alias of Range.
        public static int RandomRange(int min, int max) { return Range(min, max); }

        public static Vector3 insideUnitSphere
        {
            get
            {
                while (true)
                {
                    Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
                    if (Vector3.Dot(v, v) <= 1f) return v;
                }
            }
        }
    }
}

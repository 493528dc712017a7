// Stand-in for UnityEngine.Random: one seeded generator for the engine's random values; the seed comes from
// BRAVONOR_RANDOM_SEED when set (repeatable runs), else from the clock.
using System;

namespace UnityEngine
{
    public static class Random
    {
        private static readonly object gate = new object();
        private static System.Random generator = new System.Random(InitialSeed());

        private static int InitialSeed()
        {
            int seed;
            return int.TryParse(Environment.GetEnvironmentVariable("BRAVONOR_RANDOM_SEED"), out seed) ? seed : Environment.TickCount;
        }

        public static void InitState(int seed)
        {
            lock (gate)
            {
                generator = new System.Random(seed);
            }
        }

        public static float value
        {
            get { lock (gate) { return (float)generator.NextDouble(); } }
        }

        // Minimum inclusive, maximum exclusive (the minimum when they are equal).
        public static int Range(int min, int max)
        {
            if (max <= min)
            {
                return min;
            }
            lock (gate)
            {
                return generator.Next(min, max);
            }
        }

        // Both ends inclusive.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = value * 2 * Math.PI;
                float radius = (float)Math.Sqrt(value);
                return new Vector2(radius * (float)Math.Cos(angle), radius * (float)Math.Sin(angle));
            }
        }
    }
}

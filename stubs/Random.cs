// Stand-in for the Unity engine API (UnityEngine.Random): Unity cannot run here.
namespace UnityEngine
{
    public static class Random
    {
        private static readonly System.Random source = new();

        /// <summary>
        /// From min to max, max excluded.
        /// </summary>
        public static int Range(int minInclusive, int maxExclusive)
        {
            return source.Next(minInclusive, maxExclusive);
        }

        public static float Range(float minInclusive, float maxInclusive)
        {
            return minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}

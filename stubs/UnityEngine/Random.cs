// Stand-in for Unity's UnityEngine.Random: Range (max exclusive for ints, inclusive for floats) and value.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_random = new System.Random();

        public static void InitState(int seed) { s_random = new System.Random(seed); }
        public static int Range(int min, int max) { return max <= min ? min : s_random.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)s_random.NextDouble() * (max - min); }
        public static float value { get { return (float)s_random.NextDouble(); } }
    }
}

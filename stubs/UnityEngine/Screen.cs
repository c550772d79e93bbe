// Stand-in for Unity's UnityEngine.Screen: a fixed-size screen the host may change.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;
    }
}

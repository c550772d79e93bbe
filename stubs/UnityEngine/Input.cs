// Stand-in for Unity's UnityEngine.Input: the host taps the screen with Tap(), which the next frame
// sees as the left mouse button released.
namespace UnityEngine
{
    public static class Input
    {
        static int s_tapFrame = -1;

        public static void Tap() { s_tapFrame = Time.frameCount + 1; }

        public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == s_tapFrame; }

        internal static void Reset() { s_tapFrame = -1; }
    }
}

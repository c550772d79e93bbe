// Stand-in for Unity's UnityEngine.SystemInfo: the device's memory in MB, a setting the host sets.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static int systemMemorySize = 4096;
    }
}

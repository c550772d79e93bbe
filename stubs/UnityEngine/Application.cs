// Stand-in for Unity's UnityEngine.Application: the persistent data path the host sets, the log
// event, and OpenURL, which keeps the last address opened.
namespace UnityEngine
{
    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static string persistentDataPath = System.IO.Path.GetTempPath();
        public static string version = "1.0";
        public static string lastOpenedURL { get; private set; }

        public static event LogCallback logMessageReceived;

        public static void OpenURL(string url) { lastOpenedURL = url; }

        internal static void RaiseLog(string condition, string stackTrace, LogType type)
        {
            logMessageReceived?.Invoke(condition, stackTrace, type);
        }
    }
}

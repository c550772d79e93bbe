// Stand-in for Unity's UnityEngine.Debug: log calls go to Application.logMessageReceived; errors and
// exceptions are also written to the standard error stream.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Write(message, LogType.Log); }
        public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
        public static void LogError(object message) { Write(message, LogType.Error); }
        /// <summary>
        /// The context object is ignored in this stub; Unity uses it to point the console entry at
        /// that object.
        /// </summary>
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
        public static void LogException(Exception e) { Write(e, LogType.Exception); }

        static void Write(object message, LogType type)
        {
            var text = message == null ? "Null" : message.ToString();
            var stack = message is Exception e ? e.StackTrace ?? "" : Environment.StackTrace;
            if (type == LogType.Error || type == LogType.Exception) Console.Error.WriteLine(type + ": " + text);
            Application.RaiseLog(text, stack, type);
        }
    }
}

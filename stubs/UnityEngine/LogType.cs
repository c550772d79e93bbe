// Stand-in for Unity's UnityEngine.LogType.
namespace UnityEngine
{
    public enum LogType { Error, Assert, Log, Exception }
}

// Stand-in for Unity's UnityEngine.SendMessageOptions.
namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
}

// Stand-in for Unity's UnityEngine.TextureFormat.
namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4 }
}

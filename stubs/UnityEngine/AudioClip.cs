// Stand-in for Unity's UnityEngine.AudioClip: a blank clip.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}

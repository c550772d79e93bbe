// Stand-in for Unity's UnityEngine.WaitForEndOfFrame: resumes after LateUpdate of the frame.
namespace UnityEngine
{
    public sealed class WaitForEndOfFrame : YieldInstruction { }
}

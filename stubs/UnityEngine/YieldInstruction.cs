// Stand-in for Unity's UnityEngine.YieldInstruction, base of what a coroutine yields.
namespace UnityEngine
{
    public class YieldInstruction { }
}

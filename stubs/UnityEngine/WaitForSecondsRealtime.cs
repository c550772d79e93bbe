// Stand-in for Unity's UnityEngine.WaitForSecondsRealtime: waits in unscaled time.
namespace UnityEngine
{
    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float m_seconds;
        public WaitForSecondsRealtime(float time) { m_seconds = time; }
    }
}

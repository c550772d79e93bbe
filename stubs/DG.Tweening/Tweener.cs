// Stand-in for DOTween's DG.Tweening.Tweener: a tween between the value read when it starts and an
// end value, written through a setter.
using System;

namespace DG.Tweening
{
    public class Tweener : Tween
    {
        readonly Func<float> m_getter;
        readonly Action<float> m_setter;
        readonly float m_end;
        float m_start;

        internal Tweener(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            m_getter = getter;
            m_setter = setter;
            m_end = endValue;
            this.duration = duration;
            DOTween.Add(this);
        }

        internal override void Begin() { m_start = m_getter(); }
        internal override void Apply(float t) { m_setter(m_start + (m_end - m_start) * t); }
    }
}

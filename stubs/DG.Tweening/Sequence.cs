// Stand-in for DOTween's DG.Tweening.Sequence: tweens placed on one timeline by Append and Insert.
using System.Collections.Generic;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> m_items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { ease = Ease.Linear; DOTween.Add(this); }

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            m_items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            if (atPosition + t.FullDuration() > duration) duration = atPosition + t.FullDuration();
            return this;
        }

        internal override void Apply(float t)
        {
            float time = t * duration;
            foreach (var item in m_items)
            {
                var tween = item.Value;
                if (tween.killed || time < item.Key) continue;
                if (tween.Goto(time - item.Key) && !tween.completed)
                {
                    tween.completed = true;
                    tween.onComplete?.Invoke();
                }
            }
        }
    }
}

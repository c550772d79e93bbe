// Stand-in for DOTween's DG.Tweening.Tween: a tween that runs over EngineLoop frames, with delay,
// ease, loops, target, OnComplete and Kill.
using System;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object target;
        internal float delay;
        internal float duration;
        internal Ease ease = Ease.OutQuad;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Action onComplete;
        internal float elapsed;
        internal bool killed;
        internal bool completed;
        internal bool started;

        public void Kill(bool complete = false)
        {
            if (killed) return;
            if (complete) { Goto(FullDuration()); onComplete?.Invoke(); }
            killed = true;
        }

        internal float FullDuration() { return delay + (loops < 0 ? float.PositiveInfinity : duration * loops); }

        /// <summary>Moves the tween to the given time since it was created; true once it has ended.</summary>
        internal bool Goto(float time)
        {
            elapsed = time;
            if (time < delay) return false;
            if (!started) { started = true; Begin(); }
            float local = time - delay;
            bool done = loops >= 0 && local >= duration * loops;
            float t;
            if (duration <= 0) t = 1;
            else if (done) t = loopType == LoopType.Yoyo && loops % 2 == 0 ? 0 : 1;
            else
            {
                int loop = (int)(local / duration);
                t = (local - loop * duration) / duration;
                if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
            }
            Apply(EaseFunctions.Evaluate(ease, t));
            return done;
        }

        internal void Step(float dt)
        {
            if (killed || completed) return;
            if (Goto(elapsed + dt))
            {
                completed = true;
                onComplete?.Invoke();
                // A completed tween is always killed here, while DOTween keeps it when
                // SetAutoKill(false) was called, a setting this stub does not have.
                killed = true;
            }
        }

        internal virtual void Begin() { }
        internal abstract void Apply(float easedProgress);
    }
}

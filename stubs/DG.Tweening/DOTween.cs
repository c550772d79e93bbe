// Stand-in for DOTween's DG.Tweening.DOTween: creates tweens and advances them on every EngineLoop
// frame (scaled time).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        static readonly List<Tween> s_tweens = new List<Tween>();

        static DOTween() { EngineLoop.onTweenUpdate += Update; }

        public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new Tweener(() => getter(), x => setter(x), endValue, duration);
        }

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>
        /// Matches only a tween's target in this stub; DOTween also kills tweens whose id equals
        /// the argument.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (var t in s_tweens.ToArray())
                if (Equals(t.target, targetOrId) && !t.killed) { t.Kill(complete); count++; }
            return count;
        }

        internal static void Add(Tween t) { s_tweens.Add(t); }
        internal static void Remove(Tween t) { s_tweens.Remove(t); }

        static void Update()
        {
            foreach (var t in s_tweens.ToArray())
            {
                if (t.target is UnityEngine.Object o && !o) t.killed = true;
                t.Step(Time.deltaTime);
                if (t.killed) s_tweens.Remove(t);
            }
        }
    }
}

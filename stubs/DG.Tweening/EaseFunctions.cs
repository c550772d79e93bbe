// Stand-in for DOTween's easing equations.
using UnityEngine;

namespace DG.Tweening
{
    static class EaseFunctions
    {
        const float Back = 1.70158f;

        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.InSine: return 1 - Mathf.Cos(t * Mathf.PI / 2);
                case Ease.OutSine: return Mathf.Sin(t * Mathf.PI / 2);
                case Ease.InOutSine: return -0.5f * (Mathf.Cos(Mathf.PI * t) - 1);
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return -t * (t - 2);
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InBack: return t * t * ((Back + 1) * t - Back);
                case Ease.OutBack: t -= 1; return t * t * ((Back + 1) * t + Back) + 1;
                case Ease.InOutBack: return t < 0.5f ? Evaluate(Ease.InBack, t * 2) / 2 : 0.5f + Evaluate(Ease.OutBack, t * 2 - 1) / 2;
                // Eases not listed here fall back to linear in this stub, unlike DOTween, which
                // has its own curve for each.
                default: return t;
            }
        }
    }
}

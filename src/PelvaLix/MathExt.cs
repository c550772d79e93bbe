/*
 * Vector helpers that normalize in place through ref.
 */
using UnityEngine;

namespace PelvaLix
{
    public static class MathExt
    {
        public static readonly Vector3 vUp = Vector3.up;

        public static void Vector3Normalize(ref Vector3 v)
        {
            // A zero vector ends up with NaN components.
            v /= v.magnitude;
        }

        /// <summary>
        /// Leaves a zero vector as it is.
        /// </summary>
        public static void Vector3NormalizeSafe(ref Vector3 v)
        {
            float length = v.magnitude;
            // Lengths at or below Mathf.Epsilon leave the vector unchanged.
            if (length > Mathf.Epsilon)
                v /= length;
        }
    }
}

/*
 * Holds paired exponents: Set is log base 4 of 10, and Get is its reciprocal.
 */
using UnityEngine;
using UnityEngine.Assertions;

public static class Loudness
{
    private class Exponents
    {
        public static readonly float Set = Mathf.Log(10, 4);
        public static readonly float Get = 1 / Set;
    }
}

// Stand-in for Unity's UnityEngine.Assertions.Assert (the files import the namespace).
namespace UnityEngine.Assertions
{
    public static class Assert
    {
        public static void IsTrue(bool condition) { if (!condition) Debug.LogError("Assertion failed"); }
    }
}

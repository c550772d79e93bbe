// Stand-in for Unity's UnityEngine.Assertions.Assert (the files import the namespace).
namespace UnityEngine.Assertions
{
    public static class Assert
    {
    }
}

// Stand-in for Unity's UnityEngine.RectTransformUtility: the stand-in has no projection, so a
// world point's x and y are its screen pixels.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return new Vector2(worldPoint.x, worldPoint.y); }
    }
}

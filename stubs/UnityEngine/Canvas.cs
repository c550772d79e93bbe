// Stand-in for Unity's UnityEngine.Canvas.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
        public bool overrideSorting;
        public Camera worldCamera;
    }
}

// Stand-in for Unity's UnityEngine.Canvas.
namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public Camera worldCamera;
    }
}

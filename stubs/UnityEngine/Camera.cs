// Stand-in for Unity's UnityEngine.Camera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
    }
}

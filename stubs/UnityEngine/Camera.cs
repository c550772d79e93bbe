// Stand-in for Unity's UnityEngine.Camera: main is the first live camera tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {

    }
}

// Stand-in for Unity's UnityEngine.Camera: main is the first live camera tagged MainCamera.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;
        public int cullingMask = -1;

        public static Camera main
        {
            get
            {
                foreach (var c in FindObjectsOfType<Camera>()) if (c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
    }
}

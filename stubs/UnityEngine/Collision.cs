// Stand-in for Unity's UnityEngine.Collision: what a physics contact reports.
namespace UnityEngine
{
    public class Collision
    {
        public GameObject gameObject;
        public Vector3 relativeVelocity;
        public Transform transform { get { return gameObject ? gameObject.transform : null; } }
    }
}

// Stand-in for Unity's UnityEngine.EventSystems.EventSystem: the scene's input dispatcher.
namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour
    {
        public static EventSystem current { get; private set; }

        void OnEnable() { current = this; }
        void OnDisable() { if (current == this) current = null; }
    }
}

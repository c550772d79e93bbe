// Stand-in for Unity's UnityEngine.UI.Selectable.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }
}
